// Replaces NGUI 2.x UIAtlas: the sprite sheet that a UISprite names. The art is not shipped, so
// an atlas is a blank placeholder component that sprites only refer to.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
