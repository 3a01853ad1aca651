/// <summary>
/// Pairs a serial number and a name for one ranking entry. The constructor sets both together.
/// </summary>
public struct RankDigest {
    public int SN;
    public string Name;
    public RankDigest(int SN, string Name) {
        this.SN = SN;
        this.Name = Name;
    }
}
