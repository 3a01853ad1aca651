using UnityEngine;

public partial class XYMonsterController
{
    public abstract partial class Strategy
    {
        /// <summary>
        /// The facing sent with a move (frontage x, z) as a forward on the ground plane. A zero
        /// facing leaves forward as it is, since it has no direction.
        /// </summary>
        protected static void CalcForwardWithFrontageXY(float frontageX, float frontageZ, ref Vector3 forward)
        {
            if (frontageX != 0f || frontageZ != 0f)
            {
                forward = new Vector3(frontageX, 0f, frontageZ).normalized;
            }
        }
    }
}
