/*
 * Runs a minimap through a lazily created singleton. Its constructor subscribes to the role add
 * and remove events once. Open loads the map background, sets the visible fraction of the texture,
 * and creates a dot sprite for every existing role. After that, the events keep the dots in step,
 * keyed by role serial number. Update, called from outside, scrolls the texture to follow the
 * player and places each dot relative to the visible window. Close destroys all dots.
 */
using UnityEngine;
using System.Collections.Generic;

public class Radar
{
    /// <summary>
    /// Pairs a tracked role with its minimap dot; Dispose destroys the dot.
    /// </summary>
    private struct LocateObj : System.IDisposable
    {
        public RoleObject roleObj;
        public GameObject spriteObj;

        public LocateObj(RoleObject role, GameObject sprite)
        {
            roleObj = role;
            spriteObj = sprite;
        }

        public void Dispose()
        {
            NGUITools.Destroy(spriteObj);
            roleObj = null;
            spriteObj = null;

            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Keyed by role serial number, so each role gets at most one dot.
    /// </summary>
    private Dictionary<int, LocateObj> mapObjectContainer;


    public GameObject MapSpriteObject;
    public GameObject ParentObject;
    public MeshRenderer Render;

    bool open = false;

    /// <summary>
    /// Fraction of the map texture that is visible. It is (1,1) while closed.
    /// </summary>
    Vector2 Tiling = Vector2.one;

    /// <summary>
    /// Private, so the only instance comes from Instance, and the event handlers are attached only
    /// once.
    /// </summary>
    Radar()
    {
        mapObjectContainer = new Dictionary<int, LocateObj>();

        RoleObject.OnAddRole += OnAddRole;
        RoleObject.OnRemoveRole += OnRemoveRole;
    }

    static Radar instance_ = null;
    public bool IsOpen
    {
        get { return open; }
    }

    public static Radar Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new Radar();
            }
            return instance_;
        }
    }

    public void Open( GameObject parentObj, GameObject spriteObj, MeshRenderer render )
    {
        // Reopening first tears down the dots and references of the previous session.
        if (IsOpen)
        {
            Close();
        }

        this.ParentObject = parentObj;
        this.MapSpriteObject = spriteObj;
        this.Render = render;
        // The background texture loads asynchronously; OnBackgroundLoaded assigns it when it
        // arrives.
        if( !string.IsNullOrEmpty(World.currentMap.RadarFilename) )
            XYSingleAssetLoader.AsyncLoad(string.Format("res/gui/{0}.tex", World.currentMap.RadarFilename), OnBackgroundLoaded, null, false);

        // The visible window spans 30 world units on each axis. For a map 300 wide, Tiling.x is
        // 0.1, a tenth of the texture.
        Tiling = new Vector2(30.0f/World.currentMap.Width, 30f/World.currentMap.Height);
        Render.materials[0].mainTextureScale = Tiling;

        // open must be true before InitLocateWhenOpen, because OnAddRole returns at once while
        // closed.
        open = true;

        InitLocateWhenOpen();
    }

    public void Close()
    {
        foreach( LocateObj loc in mapObjectContainer.Values )
        {
            loc.Dispose();
        }
        mapObjectContainer.Clear();

        this.ParentObject = null;
        this.MapSpriteObject = null;
        this.Render = null;

        Tiling = Vector2.one;
        open = false;
    }

    public void Update()
    {
        if (!IsOpen)
            return;
        // Runs only on even frames, halving the work.
        if (Time.frameCount % 2 != 0)
            return;
        if (MainPlayControl.Instance == null)
            return;

        // Gives the texture offset that centres the window on the player, clamped so that it stays
        // inside [0, 1 - Tiling]. With width 300 and Tiling.x 0.1, x 10 gives -0.017, clamped to
        // 0. x 295 gives 0.933, clamped to 0.9.
        Vector2 center = new Vector2(MainPlayControl.Instance.Position.x / World.currentMap.Width - Tiling.x / 2.0f, MainPlayControl.Instance.Position.z / World.currentMap.Height - Tiling.y / 2.0f);
        if( center.x < 0 )
            center.x = 0;
        else if( center.x+Tiling.x > 1f )
            center.x = 1f-Tiling.x;
        
        if( center.y < 0 )
            center.y = 0;
        else if( center.y+Tiling.y > 1f )
            center.y = 1f-Tiling.y;

        Render.materials[0].mainTextureOffset = center;

        // The clamped offset is passed on, so dots are placed relative to the window actually
        // shown rather than to the player.
        UpdateLocate(center);
    }


    public void OnAddRole(RoleObject role)
    {
        if (!IsOpen)
            return;

        ClientRole cr = role.cr;
        LocateObj locate = new LocateObj();
        // A role already tracked under this serial number keeps its existing dot.
        if (mapObjectContainer.TryGetValue(cr.Sn, out locate))
        {
            return;
        }

        // Clones the MapSpriteObject template under ParentObject; the clone is discarded unless it
        // has a UISprite.
        GameObject spriteObj = NGUITools.AddChild(ParentObject, MapSpriteObject);
        spriteObj.SetActive(true);
        UISprite sprite = spriteObj.GetComponent<UISprite>();
        if (sprite == null)
        {
            NGUITools.Destroy(spriteObj);
            return;
        }

        // Main player: yellow, scale 10. Players (10) and monsters (8): red when definitely an
        // enemy, green otherwise. Quest NPCs: white, 8. Any other role gets no dot and is not
        // tracked.
        if (cr.IsMainPlayer())
        {
            spriteObj.transform.localScale = Vector3.one * 10f;
            sprite.spriteName = "dian_yellow";
        }
        else if (cr.IsPlayer || cr.IsMonster)
        {
            spriteObj.transform.localScale = Vector3.one * (cr.IsPlayer ? 10 : 8);
            if (MainPlayer.Instance.IsDefinitelyEnemy(cr))
            {
                sprite.spriteName = "dian_red";
            }
            else
            {
                sprite.spriteName = "dian_green";
            }
        }
        else if (cr.IsQuestNpc)
        {
            spriteObj.transform.localScale = Vector3.one * 8f;
            sprite.spriteName = "dian_white";
        }
        else
        {
            NGUITools.Destroy(spriteObj);
            return;
        }

        locate = new LocateObj(role, spriteObj);
        mapObjectContainer.Add(cr.Sn, locate);
    }

    public void OnRemoveRole(RoleObject role)
    {
        if (!IsOpen)
            return;

        LocateObj locate = new LocateObj();
        // Removal looks the dot up by role.Sn and destroys it; unknown roles are ignored.
        if (mapObjectContainer.TryGetValue(role.Sn, out locate))
        {
            locate.Dispose();
            mapObjectContainer.Remove(role.Sn);
        }
    }

    void UpdateLocate(Vector2 center)
    {
        foreach (LocateObj locateObj in this.mapObjectContainer.Values)
        {
            if (locateObj.Equals(null) )
                continue;
            // Skips entries whose sprite, role or role transform has been destroyed; Unity's
            // object comparison treats these as false.
            if( !locateObj.spriteObj || !locateObj.roleObj || !locateObj.roleObj.Transform )
                continue;

            // Subtracting center as well as the half-tile gives the role's offset from the centre
            // of the visible window, in texture fractions.
            Vector2 pos = new Vector2(locateObj.roleObj.Transform.position.x / World.currentMap.Width - Tiling.x/2.0f, locateObj.roleObj.Transform.position.z / World.currentMap.Height - Tiling.y / 2.0f);

            pos -= center;

            float x = pos.x*58 / (Tiling.x/2.0f);                        //  58 为目前圈圈活动半径  //Tiling.x为 (30/World.width) 
            float y = pos.y*58 / (Tiling.y/2.0f);
            // Dots outside the circle are hidden but still repositioned. With Tiling.x 0.1, an
            // offset of 0.01 gives x = 0.01 * 58 / 0.05 = 11.6, inside the circle.
            if (x * x + y * y > 58 * 58)
            {
                locateObj.spriteObj.SetActive(false);
            }
            else
            {
                locateObj.spriteObj.SetActive(true);
            }

            locateObj.spriteObj.transform.localPosition = new Vector3(x, y, 0f);
        }
    }

    void OnBackgroundLoaded(object context, Object res)
    {
        // Render is null if the radar closed before loading finished; the texture is then dropped.
        if( !Render )
            return;

        Render.materials[0].mainTexture = res as Texture;
    }

    void InitLocateWhenOpen()
    {
        // Works on a copy of the role collection rather than the live one.
        RoleObject[] roles = new List<RoleObject>(RoleObject.GetAll()).ToArray();
        foreach( RoleObject role in roles )
        {
            OnAddRole(role);
        }
    }
}
