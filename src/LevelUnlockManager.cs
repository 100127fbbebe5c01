/*
 * Exposes an Inspector-assigned array of level buttons; the class declares no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockManager : MonoBehaviour
{
    [SerializeField] Button[] levelButtons;
}
