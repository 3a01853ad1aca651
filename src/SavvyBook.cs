/// <summary>
/// Plain holder of a count, a name and a quality, with no behaviour of its own.
/// </summary>
public class SavvyBook {
    public int num;
    public string name ;
    public int quality ;
}
