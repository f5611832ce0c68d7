using UnityEngine;

//set random material of game object
public class ChangeMaterial : MonoBehaviour {
    public Material[] material; //material bank

    Renderer rend;
    int ms;

	void Start () {
        rend = GetComponent<Renderer>();
        rend.enabled = true;
    }

    // Update is called once per frame
    void Update () {
	}

    /// <summary>
    /// randNum indexes the material bank directly, so it must be below material.Length. Setting
    /// sharedMaterial changes the material for every renderer sharing it rather than making a copy.
    /// </summary>
    public void SetMaterial(int randNum) {
        rend.sharedMaterial = material[randNum];
    }

}
