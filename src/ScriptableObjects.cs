/*
 * Serializable data records for shop entries; skins carry a texture to apply, wheel entries a
 * prefab.
 */
using UnityEngine;

[System.Serializable]
public class ShopSkin
{
    public string Nome;
    public float Preco;
    public Texture2D Miniatura;
    public Texture2D Textura;
}

[System.Serializable]
public class ShopRodas
{
    public string Nome;
    public float Preco;
    public Texture2D Miniatura;
    public GameObject Prefab;
}
