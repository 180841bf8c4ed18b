using UnityEngine;
/// <summary>
/// 战贴阶段显示战队排行条目
/// </summary>
public class Item_TradeWResult : MonoBehaviour {
    public void SetData(int rank, string name, int score) {
        gameObject.SetActive(true);
        transform.FindChild("LabName").GetComponent<UILabel>().text = name;
        transform.FindChild("LabScore").GetComponent<UILabel>().text = score.ToString();
        // Only ranks 1 to 3 get an icon. Any other rank clears the sprite name.
        string rankIcon = string.Empty;
        switch (rank)
        {
            case 1: rankIcon = "fst_font"; break;
            case 2: rankIcon = "snd_font"; break;
            case 3: rankIcon = "tth_font"; break;
        }
        transform.FindChild("sprRank").GetComponent<UISprite>().spriteName = rankIcon;
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
