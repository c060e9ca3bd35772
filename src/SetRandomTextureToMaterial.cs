/*
 * Each time the object is enabled, sets the material property named by TextureName on render to
 * one texture taken from Tex.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetRandomTextureToMaterial : MonoBehaviour {

    public Texture[] Tex ;
    public string TextureName = "_mask3";
    public Renderer render;

	void OnEnable () {
        render.material.SetTexture (TextureName, Tex.GetOneFromArray());
       }
}
