/// <summary>
/// A player's sn and name with a timeout tick. IsTimeOut turns true once XYTime.ServerTick reaches
/// timeOut, and its setter ignores assignments.
/// </summary>
public struct PVPInfo {
	public int			sn;
	public string		name;
	public uint         timeOut;
    public bool IsTimeOut {
        get { return XYTime.ServerTick >= this.timeOut; }
        private set { }
    }
}
