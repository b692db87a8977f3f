/*
 * Holds inspector-set values for a character: a game manager link, mood sprite indices and a
 * patience time; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CharacterAnimation : MonoBehaviour
{
    public GameManagerScript _gamePlayManager;
    public int Character;
    public int happySpriteIndex;
    public int normalSpriteIndex;
    public int angrySpriteIndex;
    public float heartPatienceTime;
    IEnumerator healthRoutine;

    void Start()
    {

    }
}
