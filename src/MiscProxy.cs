/*
 * Sends each loaded config object to the proxy registered for its exact runtime type. On first
 * use, MiscHelper's static constructor instantiates every type whose direct base is a
 * MiscProxyT<>. Each such constructor registers itself under its config type, so Init then calls
 * that proxy's SetConfig. Configs with no registered proxy are ignored.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public abstract class MiscProxy
{
	protected MiscProxy()
	{
	}
	public virtual void SetConfig( object config )
	{
	}
}

public class MiscProxyT<T> : MiscProxy where T : class
{
	public MiscProxyT()
	{
		MiscHelper.RegProxy( typeof( T ), this );
	}
	public void SetDungeon( int refid, int type )
	{
		MiscDungeon.SetDungeon( refid, type );
	}
}
public class MiscHelper
{
	private static Dictionary<Type, MiscProxy> type2proxy_ = new Dictionary<Type, MiscProxy>();
	static MiscHelper()
	{
		Assembly exe = Assembly.GetAssembly( typeof( MiscProxy ) );
		foreach( Type type in exe.GetTypes() )
		{
			// Only direct subclasses of MiscProxyT<> qualify. A class deriving from another proxy
			// would not be created here.
			if( type.IsSubclassOf( typeof( MiscProxy ) )
			   && type.BaseType.IsGenericType
			   && type.BaseType.GetGenericTypeDefinition() == typeof( MiscProxyT<> ) )
			{
				Activator.CreateInstance( type );//自动注册代理，无需外部解析
			}
		}
	}
	public static void Init( object config )
	{
        Type type = config.GetType();
		Dispache( type, config );
	}

	private static void Dispache( Type type, object config )
	{
		MiscProxy p;
		if( type2proxy_.TryGetValue( type, out p ) )
		{
			p.SetConfig( config );
		}
	}

	public static void RegProxy( Type type, MiscProxy proxy )
	{
		// Dictionary.Add throws if two proxies use the same config type.
		type2proxy_.Add( type, proxy );
	}
}
