/*
 * Tags an object with one walkable-layer flag and gives static helpers that build and edit integer
 * bit masks from those flags. Each enum value is a single bit, so masks combine with | and bits
 * are cleared with & ~.
 */
using UnityEngine;

[AddComponentMenu("Scripts/ObjectNavLayer")]
public class ObjectNavLayer:MonoBehaviour{
	/// <summary>
	/// The type here is the nested enum below, not UnityEngine.LayerMask, because the nested name
	/// hides it inside this class.
	/// </summary>
	public LayerMask NavLayer;
	public bool layerSwitch=false;

	/// <summary>
	/// Bits 0 to 2 are the default, not-walkable and jump layers, and bits 3 to 30 are player
	/// layers 1 to 28; bit 31 is left unused, so every value stays positive as an int.
	/// </summary>
	public enum LayerMask
	{
		WALKABLE_LAYER_DEFAULT = 1 << 0,
		WALKABLE_LAYER_NOTWALKABLE = 1 << 1,
		WALKABLE_LAYER_JUMP = 1 << 2,
		WALKABLE_LAYER_PLAYER1 = 1 << 3,
		WALKABLE_LAYER_PLAYER2 = 1 << 4,
		WALKABLE_LAYER_PLAYER3 = 1 << 5,
		WALKABLE_LAYER_PLAYER4 = 1 << 6,
		WALKABLE_LAYER_PLAYER5 = 1 << 7,
		WALKABLE_LAYER_PLAYER6 = 1 << 8,
		WALKABLE_LAYER_PLAYER7 = 1 << 9,
		WALKABLE_LAYER_PLAYER8 = 1 << 10,
		WALKABLE_LAYER_PLAYER9 = 1 << 11,
		WALKABLE_LAYER_PLAYER10 = 1 << 12,
		WALKABLE_LAYER_PLAYER11 = 1 << 13,
		WALKABLE_LAYER_PLAYER12 = 1 << 14,
		WALKABLE_LAYER_PLAYER13 = 1 << 15,
		WALKABLE_LAYER_PLAYER14 = 1 << 16,
		WALKABLE_LAYER_PLAYER15 = 1 << 17,
		WALKABLE_LAYER_PLAYER16 = 1 << 18,
		WALKABLE_LAYER_PLAYER17 = 1 << 19,
		WALKABLE_LAYER_PLAYER18 = 1 << 20,
		WALKABLE_LAYER_PLAYER19 = 1 << 21,
		WALKABLE_LAYER_PLAYER20 = 1 << 22,
		WALKABLE_LAYER_PLAYER21 = 1 << 23,
		WALKABLE_LAYER_PLAYER22 = 1 << 24,
		WALKABLE_LAYER_PLAYER23 = 1 << 25,
		WALKABLE_LAYER_PLAYER24 = 1 << 26,
		WALKABLE_LAYER_PLAYER25 = 1 << 27,
		WALKABLE_LAYER_PLAYER26 = 1 << 28,
		WALKABLE_LAYER_PLAYER27 = 1 << 29,
		WALKABLE_LAYER_PLAYER28 = 1 << 30,
	}

	public static int getDefaultMask(){
		// Bits 0, 1 and 2 are set, giving 7.
		return	(int) LayerMask.WALKABLE_LAYER_DEFAULT | (int) LayerMask.WALKABLE_LAYER_JUMP | (int) LayerMask.WALKABLE_LAYER_NOTWALKABLE;
	}
	public static int getFullMask(){
		// Sets bits 0 through 18, which are the three base layers and players 1 to 16, giving
		// 0x7FFFF (524287); players 17 to 28 are left out.
		return (int) LayerMask.WALKABLE_LAYER_DEFAULT | (int) LayerMask.WALKABLE_LAYER_JUMP | (int) LayerMask.WALKABLE_LAYER_NOTWALKABLE 
			| (int) LayerMask.WALKABLE_LAYER_PLAYER1 | (int) LayerMask.WALKABLE_LAYER_PLAYER2 | (int) LayerMask.WALKABLE_LAYER_PLAYER3 | (int) LayerMask.WALKABLE_LAYER_PLAYER4
			| (int) LayerMask.WALKABLE_LAYER_PLAYER5 | (int) LayerMask.WALKABLE_LAYER_PLAYER6 | (int) LayerMask.WALKABLE_LAYER_PLAYER7 | (int) LayerMask.WALKABLE_LAYER_PLAYER8
			| (int) LayerMask.WALKABLE_LAYER_PLAYER9 | (int) LayerMask.WALKABLE_LAYER_PLAYER10 | (int) LayerMask.WALKABLE_LAYER_PLAYER11 | (int) LayerMask.WALKABLE_LAYER_PLAYER12
			| (int) LayerMask.WALKABLE_LAYER_PLAYER13 | (int) LayerMask.WALKABLE_LAYER_PLAYER14 | (int) LayerMask.WALKABLE_LAYER_PLAYER15 | (int) LayerMask.WALKABLE_LAYER_PLAYER16;
	}
	public static int addLayer(int val,LayerMask mask)
	{
		return val | (int)mask;
	}
	public static int delLayer(int val,LayerMask mask)
	{
		// Example: delLayer(7, WALKABLE_LAYER_JUMP) clears bit 2 and gives 3; removing a bit that
		// is not set leaves val unchanged.
		return val & ~(int)mask;
	}
}
