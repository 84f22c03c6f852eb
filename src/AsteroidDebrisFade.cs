/*
 * Fades the Rock material's color toward transparent on every frame, then sets it to fully clear
 * once its alpha is 0.05 or lower.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AsteroidDebrisFade : MonoBehaviour
{
    public float fadeSpeed = 2f;
    public Material Rock;

    public void Update() => BeginFade();

    /// <summary>
    /// The lerp factor is fadeSpeed times frame time, e.g. 2 × 0.016 ≈ 0.03, so each frame closes
    /// only about 3% of the remaining gap and alpha never lands exactly on zero by itself.
    /// </summary>
    public void FadeToClear() => RuntimeServices.SetProperty(Rock, "color", Color.Lerp((Color) UnityRuntimeServices.GetProperty(Rock, "color"), Color.clear, fadeSpeed * Time.deltaTime));

    public void BeginFade()
    {
        FadeToClear();
        if (!RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(Rock, "color"), "a"), 0.05f))) return;
        RuntimeServices.SetProperty(Rock, "color", Color.clear);
    }
}
