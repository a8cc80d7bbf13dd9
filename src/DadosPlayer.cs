using UnityEngine;

/*
 *  Dados do jogador, guardados no objeto "Globais"
 *
 */
public class DadosPlayer : MonoBehaviour
{
    public bool ModoJogavel;
    public string SkinAtual;
    public float Cash;
    public int CarroAtual;
}
