/*
 * Empty Unity component that gives the cross-promotion scene manager its own attachable type.
 */
using UnityEngine;

public class CrossPromotionSceneManager : MonoBehaviour
{

}
