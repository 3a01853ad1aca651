/*
 * One king-candidate cell showing a role model, name and charm score. A static field shared by all
 * cells allows only one cell to be selected at a time. Selecting a cell deselects the previous
 * holder and records itself. Dispose clears the cell and drops the shared selection if it pointed
 * here.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CandidateItem : MonoBehaviour
        {
            public int index;
            public UISprite bgIcon;
            public UISprite border;
            public RoleStyleModel roleModel;
            public UILabel charmLabel;
            public UILabel nameLabel;
            public KingCandidate candidate;
            /// <summary>
            /// Shared across every CandidateItem; holds the last cell set to selected, or null.
            /// </summary>
            private static CandidateItem selectedCandidate = null;
            public static CandidateItem SelectedCandidate
            {
                get { return selectedCandidate; }
            }
            private bool _selected;
            public void Dispose()
            {
                _selected = false;
                border.gameObject.SetActive(false);
				bgIcon.gameObject.SetActive(true);
                charmLabel.text = string.Empty;
                nameLabel.text = string.Empty;
                // Clears the shared selection only when this cell holds it, so disposing other
                // cells leaves it intact.
                if (null != selectedCandidate && selectedCandidate == this)
                {
                    selectedCandidate = null;
                }
				roleModel.Dispose();
            }
            private void Init()
            {
                border.gameObject.SetActive(false);
				bgIcon.gameObject.SetActive(false);
                nameLabel.text = candidate.name;
                charmLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_CHARM), candidate.score);
                roleModel.SetKingCandidate(candidate);
            }
            void OnClick()
            {
                Selected = true;
            }
            public bool Selected
            {
                set
                {
                    if (_selected == value)
                        return;
                    _selected = value;
                    // The previous holder is switched off through its own setter, which hides its
                    // border. Setting false never changes selectedCandidate; only selecting
                    // another cell or Dispose replaces it.
                    if (null != selectedCandidate && selectedCandidate != this && _selected)
                        selectedCandidate.Selected = false;
                    if (_selected)
                        selectedCandidate = this;
                    border.gameObject.SetActive(_selected);
                }
                get
                {
                    return _selected;
                }
            }
            public void SetKingCandidate(KingCandidate cand)
            {
                candidate = cand;
                Init();
            }
            /// <summary>
            /// Returns true only when this cell's candidate has the given player serial. In that
            /// case it also updates the stored score and the charm text.
            /// </summary>
            public bool UpdateSnCharm(int sn, int score)
            {
                if (candidate.player_sn == sn)
                {
                    candidate.score = score;
                    charmLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_CHARM), candidate.score);
                    return true;
                }
                return false;
            }
        }
    }
}
