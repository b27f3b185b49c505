/*
 * On Awake, publishes itself and its player object through a static field.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    [Header("玩家")]
    public GameObject MainPlayers;
    private void Awake()
    {
        instance = this;
    }
}
