/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
using static DBs;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HUDVisualManager : MonoBehaviour
{
    
}
