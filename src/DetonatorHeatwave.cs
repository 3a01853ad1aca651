/*
 * Spawns a child object with a distortion material, animates it for duration seconds and then
 * removes it; the host object is destroyed after destroyTime seconds. Awake gets or builds the
 * material and calls Explode. If starTime is positive, Explode only arms a countdown, which Update
 * decrements before calling Explode again to spawn the child. Update then lerps the child's scale,
 * position and rotation from start to target values while fading the bump amount to zero. Nothing
 * is spawned when the device lacks image-effect support.
 */
using UnityEngine;

public class DetonatorHeatwave : MonoBehaviour {

    /// <summary>
    /// _BumpAmt at the start of the animation; it falls linearly to 0 at the end.
    /// </summary>
    public float distortion = 64.00f;
    public float duration = 0.25f;
    public float detail = 1.00f;

    public Vector3 startPos = Vector3.zero;
    public Vector3 targetPos = Vector3.zero;

    public Vector3 startSize = Vector3.zero;
    public Vector3 targetSize = Vector3.one;

    public Vector3 startEulerAngles = Vector3.zero;
    public Vector3 targetEulerAngles = Vector3.zero;

    /// <summary>
    /// Counted down from the first Update whatever the heatwave's state, so the host is removed
    /// even if the animation is still running.
    /// </summary>
    public float destroyTime = 7.00f;

    GameObject _heatwave = null;
    bool _delayedExplosionStarted = false;
    float _explodeDelay;
    float _elapsedTime = 0.0f;
    float _normalizedTime;
		
    Material _material;
		
    public float starTime;
    public Material heatwaveMaterial;

    public Mesh HeatwaveMesh;
    public Texture Heatwavetex;
    public Texture MainTex; 
	
	
    void Awake () {
        if(!heatwaveMaterial)
        {
            heatwaveMaterial = DefaultHeatwaveMaterial();
        }
        Explode();
    }
	
    /// <summary>
    /// Returns null without image-effect support; otherwise it reuses heatwaveMaterial, or builds
    /// one from the HeatDistort shader with the optional bump and main textures and caches it
    /// there.
    /// </summary>
    public Material DefaultHeatwaveMaterial()
    {
        if(!SystemInfo.supportsImageEffects)
        {
            return null;
        }
        if(heatwaveMaterial!=null) return heatwaveMaterial;
        heatwaveMaterial = new Material( Shader.Find("HeatDistort") );
        heatwaveMaterial.name = "Heatwave-Default";
        if(Heatwavetex)
        {
            heatwaveMaterial.SetTexture("_BumpMap",Heatwavetex);
        }
        if(MainTex)
        {
            heatwaveMaterial.SetTexture("_MainTex", MainTex);
        }
        return heatwaveMaterial;
    }

    // Update is called once per frame
    void Update () {
        // Delayed Explosions
        if(_delayedExplosionStarted)
        {
            _explodeDelay -= Time.deltaTime;
            if(	_explodeDelay <= 0.0 )
            {
                Explode();
            }
        }
        // Heatwave Animation
        if(_heatwave)
        {
            _elapsedTime+=Time.deltaTime;
            // Progress from 0 to 1; for example, with duration 0.25 and 0.1 s elapsed it is 0.4,
            // so _BumpAmt becomes 0.6*64 = 38.4.
            _normalizedTime = Mathf.Clamp01(_elapsedTime/duration);
					
            // Adjust Distortion and Parameteres
            _heatwave.renderer.material.SetFloat("_BumpAmt",(1.00f - _normalizedTime) * distortion);
            _heatwave.gameObject.transform.localScale = Vector3.Lerp(startSize,targetSize,_normalizedTime);
            _heatwave.transform.localPosition = Vector3.Lerp(startPos,targetPos,_normalizedTime);
            _heatwave.transform.localEulerAngles = Vector3.Lerp(startEulerAngles,targetEulerAngles,_normalizedTime);
            if(_normalizedTime >= 1.0f)
            {
                // After Destroy takes effect at the end of the frame, _heatwave tests false and
                // the animation block stops running.
                UnityEngine.Object.Destroy(_heatwave);
            }

        }
        destroyTime -= Time.deltaTime;
        if( destroyTime <= 0 )
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public void Explode()
    {
        if(!SystemInfo.supportsImageEffects)
        {
            return;
        }

        // Are we delaying the explosion?
        if(!_delayedExplosionStarted)
        {
            // Only the first call loads starTime; the re-entry from Update keeps the delay it has
            // already counted down.
            _explodeDelay = starTime;
        }

        // Process Delay (Start Explode)
        if(_explodeDelay <= 0)
        {	
            // Create necessary components
            _material = new Material( Shader.Find("HeatDistort") );
            if(!heatwaveMaterial) DefaultHeatwaveMaterial();
            _material.CopyPropertiesFromMaterial(heatwaveMaterial);
            _heatwave = new GameObject("Heatwave");
            MeshRenderer mr = _heatwave.AddComponent<MeshRenderer>();
            mr.material = _material;
            MeshFilter mf = _heatwave.AddComponent<MeshFilter>();
            mf.mesh = HeatwaveMesh;
            _heatwave.transform.parent = transform;
				
            // Initialize all attributes
            _heatwave.transform.localPosition = startPos;
            _heatwave.transform.localEulerAngles = startEulerAngles;
            _heatwave.transform.localScale = startSize;
				
            // Reset Delay
            _delayedExplosionStarted = false;
            _explodeDelay = 0.0f;
        }
        else {
            // We have a delay, mark that we started a delayed explosion
            _delayedExplosionStarted = true;
        }
    }
}
