/// <summary>
/// Table row types under the names the quest windows use: Table.RoleReference is the role
/// table's row.
/// </summary>
public class Table
{
    public class RoleReference : PropDefine
    {
        [EditorAttribute("名称,100")]
        public string Name;
    }
}
