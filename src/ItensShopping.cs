using UnityEngine.UI;
using UnityEngine;

/*
 *  Instancia os itens de venda na oficina
 *   
 */

public class ItensShopping : MonoBehaviour
{
    public ShopSkin[] skinsDisponiveis;
     GameObject Onibus;
    public ShopRodas[] rodasDisponiveis;
    public GameObject PrefabItemSkin;
    public GameObject PrefabItemRoda;
    GameObject item;
    float Espaco = 0;
    float inicial = 568;
    float altura = 200;
    /// <summary>
    /// Copies each skin from the Painel on the object tagged "Player", builds one list item per
    /// skin and hides both shop panels. Needs that Player object in the scene.
    /// </summary>
    void Start()
    {
        //Acessando Player 
        Onibus = GameObject.FindGameObjectWithTag("Player");
        Painel _painel = Onibus.GetComponent<Painel>();

      //Pegando informações da Skins do script do Player
        skinsDisponiveis = new ShopSkin[_painel.skinsDisponiveis.Length];
        for (int index = 0; index < _painel.skinsDisponiveis.Length; index++)
        {
            ShopSkin _skin = new ShopSkin();
            _skin.Nome = _painel.skinsDisponiveis[index].Nome;
            _skin.Preco = _painel.skinsDisponiveis[index].Preco;
            _skin.Miniatura = _painel.skinsDisponiveis[index].Miniatura;
            _skin.Textura = _painel.skinsDisponiveis[index].Textura;
            skinsDisponiveis[index] = _skin;
        }

        //Passo 1  - Instancia os itens na Scroll View (Loja Esquerda) e Muda os itens de acordo com as informações do Player
        for ( int index = 0; index < skinsDisponiveis.Length; index++ )
        {
            item = (GameObject) Instantiate(PrefabItemSkin, transform.position, transform.rotation);
            item.transform.parent = GameObject.Find("ContentSkins").transform;
            // Items stack downward 210 units apart (200 height plus a 10 gap), so y is 568, 358,
            // 148, -62 and so on.
            item.transform.localPosition = new Vector3(176, inicial - Espaco, .5f);
            item.transform.localScale = new Vector3(2.453988f, 2.453988f, 1);
            // Child order matters: RawImage 0 is the thumbnail, Text 0 the name and Text 1 the
            // price. SelecionaItem matches a skin by Text 0.
            item.gameObject.GetComponentsInChildren<RawImage>()[0].texture = _painel.skinsDisponiveis[index].Miniatura;
            item.gameObject.GetComponentsInChildren<Text>()[0].text = skinsDisponiveis[index].Nome;
            item.gameObject.GetComponentsInChildren<Text>()[1].text = skinsDisponiveis[index].Preco.ToString();
            Espaco = Espaco + 10 + altura;
        }

        // Find only sees active objects, so this panel must be active when the scene starts. The
        // wheels panel is optional.
        GameObject.Find("Scroll View Skins").SetActive(false); /// Desativando "Oficina de Skins" no Start
        if ( GameObject.Find("Scroll View Rodas") )
        {
            GameObject.Find("Scroll View Rodas").SetActive(false); /// Desativando "Oficina de Rodas" no Start
        }
    }

    void Update()
    {

    }

}
