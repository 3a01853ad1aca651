/*
 * Turns an integer category id into its display name through EditorEnumDescribe over
 * AssistCategory.
 */
using UnityEngine;
public static class AssistCategoryDisplay
{
    public static string  getAssistCategory2Name(int id)
    {
        return EditorEnumDescribe<AssistCategory>.GetName(id);
    }
}
