/// <summary>
/// Quality grades 0 to 4, ordered from white to gold, each with an editor label; MAX_QUALITY (5) is
/// the number of grades.
/// </summary>
public class CommonQuality
{
    [EditorEnumAttribute("白")]
    public const int White = 0;
    [EditorEnumAttribute("绿")]
    public const int Green = 1;
    [EditorEnumAttribute("蓝")]
    public const int Blue = 2;
    [EditorEnumAttribute("紫")]
    public const int Pruple = 3;
    [EditorEnumAttribute("金")]
    public const int Glod = 4;

    public const int MAX_QUALITY = 5;
}
