using UnityEngine;

/// <summary>
/// The glow drawn around an item icon by the item's quality: effects[q] is the effect of quality
/// q (a null entry, or a quality past the list, has none). SetQuality shows the effect of one
/// quality and hides the others; quality 0 (white, or an empty slot) shows none.
/// </summary>
public class QualityIconEffect : MonoBehaviour
{
    public GameObject[] effects = new GameObject[0];

    public void SetQuality(int quality)
    {
        for (int i = 0; i < effects.Length; ++i)
        {
            if (effects[i] != null)
                effects[i].SetActive(i == quality && quality > 0);
        }
    }
}
