/*
 * Tints the three income animation images with the current world's IncomeAnimation colour when
 * Init is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncomeAnimationController : MonoBehaviour
{
    [SerializeField] private Image animation1;
    [SerializeField] private Image animation2;
    [SerializeField] private Image animation3;



    public void Init(){
        Refresh();
    }

    private void Refresh(){
        // The cached world ID indexes UIVisualInfos directly, so the list needs one entry for each
        // world ID the player can reach.
        UIVisualInfo info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];
        animation1.color = info.IncomeAnimation;
        animation2.color = info.IncomeAnimation;
        animation3.color = info.IncomeAnimation;
    }
}
