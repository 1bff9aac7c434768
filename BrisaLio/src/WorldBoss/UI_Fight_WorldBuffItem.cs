/*
 * Renders one for-sale buff row (name, icon, description and price through the currency control)
 * and keeps its data, so the buy button opens the purchase check for that same buff.
 */
using UnityEngine;
namespace WorldBoss
{
    public class UI_Fight_WorldBuffItem : MonoBehaviour
    {
        [SerializeField]
        UISprite sprite_buffIcon;

        [SerializeField]
        UILabel label_buffIntroduce;

        [SerializeField]
        UILabel label_buffName;

        [SerializeField]
        UI_Control_Currency control_currency;

        Data_ForBuyBuff data;
        public void UpdateUI(Data_ForBuyBuff _data)
        {
            data = _data;
            Debug.Log("icon name :state_" + _data.GetBuffIconName());
            label_buffName.text = _data.GetBuffname();
            sprite_buffIcon.spriteName = _data.GetBuffIconName();
            control_currency.UpdateUI(data.CurrencyData_ForBuyBuff);
            label_buffIntroduce.text = _data.GetBuffIntroduce();
        }

        /// <summary>
        /// Uses the data from the latest UpdateUI; before any UpdateUI call, data is null.
        /// </summary>
        void ButtonClick_BuyBuff()
        {
            data.OpenBuyBuffCheckUI();
        }
    }
}
