/*
 * Puts one copy of model_ex under this object for each entry in the scene's
 * PlayerController.Hand_other, and gives each copy that entry's name, material and mesh.
 */
using UnityEngine;

public class GenerateCollections : MonoBehaviour {

    private PlayerController player_script;

    public GameObject model_ex;
	// Use this for initialization
	void Start () {
        // A PlayerController must be in the scene, or the loop below fails on a null reference.
        player_script = FindObjectOfType<PlayerController>();

        for (int i = 0; i < player_script.Hand_other.Length; i++)
        {
            GameObject nuevo = GameObject.Instantiate(model_ex,transform);

            nuevo.name =  player_script.Hand_other[i].name;

            nuevo.GetComponent<MeshRenderer>().material = player_script.Hand_other[i].GetComponent<MeshRenderer>().sharedMaterial;
            nuevo.GetComponent<MeshFilter>().mesh = player_script.Hand_other[i].GetComponent<MeshFilter>().sharedMesh;


        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
