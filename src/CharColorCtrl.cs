using UnityEngine;

/// <summary>
/// Colours the character's renderers with the selected character's colour.
/// </summary>
public class CharColorCtrl : Singleton<CharColorCtrl>
{
    public Color[] CharColor;

    public void ColorSet()
    {
        Color SetColor = CharColor[PlayerPrefs.GetInt("SelectCharacter")];
        foreach (Renderer CharRenderer in GetComponentsInChildren<Renderer>(true))
        {
            CharRenderer.material.color = SetColor;
        }
    }
}
