/*
 * Client model of a sky book, built only through Create or ReadFromProto because the constructor
 * is private. Both return null when the reference id has no config in skybook_mgr. GetExpOut adds
 * up the experience held so far from the config's base Exp, the per-level needexp and the current
 * exp.
 */
using System;

public class ClientSkyBook {
	
    private ClientSkyBook() {
        // Field initializers run before the constructor body, so level ends up 0 here, not the 1
        // written on its declaration.
        level = 0 ;
        exp = 0 ;
		locked = false;
	}
    public int sn ;
    
    public static ClientSkyBook Create(int refId) {
		SkyBookReference config = Global.skybook_mgr.GetReference(refId);
        if (config == null) {
            LOG.Trace("没找到配置");
            return null;
        }
		
		return new ClientSkyBook {
			Prop = config,
			Ref  = refId,
		};
    }
	
    public short level = 1;
    public int exp;
	public bool locked;
    public SkyBookReference Prop ;
    public int Ref;					// 外观

    public int GetExpOut() {
        int originexp = this.Prop.Exp;
        for (int i = 1; i < this.level; ++i) {
            // A level with no entry in EffectDictConfig is logged and skipped, so that level's
            // needexp is left out of the total rather than causing an error.
            if (this.level < 0 || !this.Prop.EffectDictConfig.ContainsKey(i)) {
                LOG.Debug("天书配置有误啊");
            } else {
                originexp += this.Prop.EffectDictConfig[i].needexp;
            }
        }
        // Example: Exp 10, needexp 5 for level 1 and 7 for level 2, level 3 and exp 4 give
        // 10+5+7+4 = 26.
        originexp += this.exp;
        return originexp;
    }

	public static ClientSkyBook ReadFromProto(IntPtr obj)
	{
		//天书的编号。
		int ref_id = Proto.SkyBookData.SkyBook.get_ref_id (obj);
		int exp = Proto.SkyBookData.SkyBook.get_exp (obj);
		int level = Proto.SkyBookData.SkyBook.get_level (obj);
		bool locked = Proto.SkyBookData.SkyBook.get_locked (obj);

		ClientSkyBook skybook = ClientSkyBook.Create (ref_id);
		if (skybook == null) {
			return null;
		}
		
		skybook.exp = exp;
		// The proto level is an int, and this cast truncates it to short.
		skybook.level = (short)level;
		skybook.locked = locked;
		return skybook;
	}
}
