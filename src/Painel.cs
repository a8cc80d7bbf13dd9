using UnityEngine;

/*
 *  Skins que o ônibus do jogador oferece na oficina
 *
 */
public class Painel : MonoBehaviour
{
    public ShopSkin[] skinsDisponiveis;
}
