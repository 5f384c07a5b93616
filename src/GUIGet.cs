/*
 * On each GUI pass, copies texto into the guiText of the scene object named "textos".
 */
using UnityEngine;

using System;

[Serializable]
public class GUIGet : MonoBehaviour
{
    public string texto;
    void OnGUI()
    {
        
        GameObject textos = GameObject.Find("textos");
        textos.guiText.text = texto;
    }
}
