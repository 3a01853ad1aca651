/*
 * Shows one defence's name and a health bar. The bar is cur_hp divided by total_hp, or 0 when
 * total_hp is 0, so 300 of 1200 shows 0.25.
 */
using UnityEngine;

namespace Module
{
    namespace UICtrl
    {
        public class CountryWarDefenceItem : MonoBehaviour
        {
            public UILabel nameLabel;

            public UISlider slider;

            public void SetCountryWarDefenceInfo(CountryWarDefenceInfo info)
            {
                nameLabel.text = info.name;
                slider.sliderValue = (info.total_hp == 0) ? 0 : (float)info.cur_hp / (float)info.total_hp;
            }
        }
    }
}
