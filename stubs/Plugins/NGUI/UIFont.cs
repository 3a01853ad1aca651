// Replaces NGUI 2.x UIFont: a bitmap font. Only its symbol list (sequences drawn as sprites) is
// kept; glyph art is not shipped.
using System.Collections.Generic;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    List<BMSymbol> mSymbols = new List<BMSymbol>();

    public List<BMSymbol> symbols { get { return mSymbols; } }

    /// <summary>Adds a symbol, or points an existing one with the same sequence at a new sprite.</summary>
    public void AddSymbol(string sequence, string spriteName)
    {
        for (int i = 0; i < mSymbols.Count; ++i)
        {
            if (mSymbols[i].sequence == sequence)
            {
                mSymbols[i].spriteName = spriteName;
                return;
            }
        }
        BMSymbol sym = new BMSymbol();
        sym.sequence = sequence;
        sym.spriteName = spriteName;
        mSymbols.Add(sym);
    }

    /// <summary>Marks every enabled label that uses this font as changed.</summary>
    public void MarkAsDirty()
    {
        List<UILabel> labels = UILabel.LabelsUsing(this);
        for (int i = 0; i < labels.Count; ++i) labels[i].MarkAsChanged();
    }
}
