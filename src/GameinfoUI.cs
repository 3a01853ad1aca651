/*
 * Shows one short message whose label and background fade out after a delay. SetMessge activates
 * the object and this component, sets the text (optionally typed out by TypewriterEffect), and
 * restores full alpha on both label and background. Update waits delay seconds, then lowers both
 * alphas together each frame; once alpha drops below zero it disables the label and itself.
 * OnDisable clears the text and zeroes both alphas.
 */
using UnityEngine;

public class GameinfoUI : MonoBehaviour
{
	public UILabel info;
	public UISprite bak;
	private float starttime;
	public float delay = 1.5f;
	
	Color alpha;
	
	void Awake()
	{
		info.text = string.Empty;
		info.enabled = false;
		// Update stays off until SetMessge enables the component.
		enabled = false;
	}



	public void Close()
	{
		gameObject.SetActive (false);
	}
	
	public void SetMessge(string msg,float time = 1.5f,bool addani = false,int offset = 0,int speed = 40)
	{
        if (string.IsNullOrEmpty(msg)) {
            // Passing null or empty text hides the whole object instead of showing a blank
            // message.
            Close();
            return;
        }

        if (!gameObject.activeInHierarchy) {
            gameObject.SetActive(true);
        }

        if (!enabled) {
            enabled = true;
        }

        info.enabled = true;
        info.text = msg;

        if (addani)
        {
            // The typewriter mode pivots the label at its left edge. The other branch recentres
            // the label, removes any leftover TypewriterEffect and sets its x position back to 0.
            info.pivot = UIWidget.Pivot.Left;
            TypewriterEffect.Begin(info.gameObject, speed, offset, true);

        }
        else
        {
            info.pivot = UIWidget.Pivot.Center;

            TypewriterEffect ani = info.gameObject.GetComponent<TypewriterEffect>();
            if (ani != null)
            {
                Destroy(ani);
            }
            Vector3 pos = info.transform.localPosition;
            pos.x = 0;
            info.transform.localPosition = pos;

        }
        starttime = Time.time;
        alpha = info.color;
        alpha.a = 1;
        Color temp = bak.color;
        temp.a = 1;
        bak.color = temp;
		info.color = alpha;
        delay = time;
        info.supportEncoding = true;
    }

	void Update()
	{
		if(Time.time - starttime >= delay)
		{
			if(info.color.a > 0)
			{
				alpha = info.color;
				// Alpha drops by about 1 per second, so with time 1.5 the message is gone roughly
				// 2.5 seconds after the call.
				alpha.a -= Time.deltaTime;
				info.color = alpha;
				Color bkc = bak.color;
				bkc.a = alpha.a;
				bak.color = bkc;
			}
		}
		if (info.color.a < 0)
		{
			this.info.enabled = false;
			this.enabled = false;

		}

	}
	void OnDisable()
	{
		info.text = string.Empty;
		alpha = bak.color;
		alpha.a = 0;
		bak.color = alpha;
		alpha = info.color;
		alpha.a = 0;
		info.color = alpha;
	}
}
