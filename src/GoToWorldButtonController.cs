using UnityEngine;
using UnityEngine.UI;

public class GoToWorldButtonController : MonoBehaviour
{
    [SerializeField] Text worldIDtext;

    public void OnClick(){
        // Text that fails to parse leaves ID at 0, which sends the player to world 0.
        int ID = 0;
        int.TryParse(worldIDtext.text, out ID);

        if (ID > DBs.CommonSettings.LastWorldID){ // when person types the last World ID + 1, then we automatically go to the last world
            ID = DBs.CommonSettings.LastWorldID;
        }
        DebugMethods.GoToWorld(ID);
    }
}
