/*
 * Plays feedback for enhancement and compose results. Prompt clones promptLabel into a styled text
 * for a result code and, for any code other than the failure code, starts a spin-and-shrink
 * effect. PlayerItemEffect starts that effect, Update spins it each frame while driveItemEff is
 * set, and the scale tween's finish callback hides it and stops the spin.
 */
using System;
using UnityEngine;

public class EnchanceItemEffect : MonoBehaviour
{
    public GameObject itemEffect;

    public UILabel promptLabel;

    bool driveItemEff = false;
    Vector3 rVec;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (driveItemEff)
        {
            ItemEffectRotation();
        }
    }

    public void PlayerItemEffect()
    {

        // Clears the z rotation left by a previous run so each play starts from the same angle.
        rVec = itemEffect.transform.eulerAngles;
        rVec.z = 0;
        itemEffect.transform.eulerAngles = rVec;

        // Shrinks from 100 to 1 over 0.5 s with ease-in-out, and OnEffFinished fires at the end.
        itemEffect.transform.localScale = new Vector3(100, 100, 1);
        TweenScale scale = TweenScale.Begin(itemEffect, 0.5f, new Vector3(1, 1, 1));
        scale.method = UITweener.Method.EaseInOut;
        scale.onFinished = new UITweener.OnFinished(OnEffFinished);

        driveItemEff = true;
        itemEffect.SetActive(true);

    }
    void ItemEffectRotation()
    {
        rVec = itemEffect.transform.eulerAngles;
        // Adds 15 degrees per frame, so the spin speed follows the frame rate.
        rVec.z += 15;
        itemEffect.transform.eulerAngles = rVec;
    }

    void OnEffFinished(UITweener tween)
    {
        itemEffect.SetActive(false);
        driveItemEff = false;
    }

    public void Prompt(int code)
    {
        if (null != promptLabel)
        {
            // Each call creates a new label under the same parent as promptLabel, at its position
            // and rotation.
            var go = UnityEngine.Object.Instantiate(promptLabel.gameObject, promptLabel.transform.position, promptLabel.transform.rotation) as GameObject;
            go.transform.parent = promptLabel.gameObject.transform.parent;
            UILabel tempLabel = go.GetComponent<UILabel>();

            // Code 1108 gets a larger orange label with its own text and 1109 a red failure text;
            // 1110 and every other code get a green label with that code's own text.
            switch (code)
            {
                case 1108:
                    go.transform.localScale = new Vector3(30, 30, 1);
                    tempLabel.color = new Color(0.894f, 0.517f, 0.027f);
                    tempLabel.text = ErrorCodes.GetText(ErrorCodes.ENCH_ENCH_EQUIP_SUCCESS2);
                    Debug.Log("爆强化+2 :" + ErrorCodes.GetText(ErrorCodes.ENCH_ENCH_EQUIP_SUCCESS2) + " ,text=" + tempLabel.text);
                    break;
                case 1109:
                    Debug.Log("强化失败");
                    go.transform.localScale = new Vector3(18, 18, 1);
                    tempLabel.color = new Color(1.0f, 0.0f, 0.0f);
                    tempLabel.text = ErrorCodes.GetText(ErrorCodes.ENCH_ENCH_EQUIP_FAILED);
                    break;
                case 1110:
                    Debug.Log("合成成功");
                    go.transform.localScale = new Vector3(18, 18, 1);
                    tempLabel.color = new Color(0f, 1, 0f);
                    tempLabel.text = ErrorCodes.GetText(code);
                    break;
                default:
                    go.transform.localScale = new Vector3(18, 18, 1);
                    tempLabel.color = new Color(0f, 1, 0f);
                    tempLabel.text = ErrorCodes.GetText(code);
                    break;
            }

            go.SetActive(true);
        }

        // The item effect plays for every code other than ENCH_ENCH_EQUIP_FAILED, even when
        // promptLabel is null.
        if (code != ErrorCodes.ENCH_ENCH_EQUIP_FAILED)
        {
            PlayerItemEffect();
        }
    }

    /// <summary>
    /// Destroys the object the finished tween ran on.
    /// </summary>
    void DestroyPrompt(UITweener tween)
    {
        NGUITools.Destroy(tween.gameObject);
    }

}
