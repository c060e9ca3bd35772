/*
 * Whenever the asset is validated, rebuilds tryCount from the PlayerPrefs values saved for levels
 * 0 to 80, using 0 for any level with no stored count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu()]
public class tryCountData : ScriptableObject
{
	[Range(0,3)]
	public int Update;

    public List<int> tryCount = new List<int>();

 private void Start() {

 }

 private void OnValidate() {
     tryCount.Clear();
     for(int i=0;i<81;i++){

        int tryVal = PlayerPrefs.GetInt("TryCount_Level_"+i, 0);
        tryCount.Add(tryVal);

     } 
 }
}
