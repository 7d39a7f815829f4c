/*
 * At start, turns on the doll and level at GameManager's level index and stores that index in
 * actual_doll; once the index reaches the number of dolls, a random pair is used instead.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public Doll[] dolls;

    public GameObject[] levels;

    public int actual_doll;
	// Use this for initialization
	void Start () {

        if (GameManager.instance.getlevel() < dolls.Length)
        {
            dolls[GameManager.instance.getlevel()].gameObject.SetActive(true);
            levels[GameManager.instance.getlevel()].SetActive(true);
            actual_doll = GameManager.instance.getlevel();
        }
        else {
            // The int overload of Random.Range leaves out the upper bound, so levrl runs from 0 to
            // dolls.Length-1, and levels needs at least that many entries.
            int levrl = Random.Range(0, dolls.Length);
            actual_doll = levrl;
            dolls[levrl].gameObject.SetActive(true);
            levels[levrl].SetActive(true);
        }
	}
}
