/// <summary>A sky book with the slot it is in (worn, bag or store house slot).</summary>
public class ClientSkyBookWithIndex
{
    public ClientSkyBook skybook;
    public int index;
}
