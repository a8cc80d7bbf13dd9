using UnityEngine;

/*
 *  Seleciona o item - Skin - e compra-o 
 *   
 *  */
public class SelecionaItem : MonoBehaviour
{
    GameObject item;
    GameObject shopping;
    GameObject Globais;
    public GameObject[] ObjetosComSkin;
	// Use this for initialization
	void Start ()
    {
        shopping = GameObject.Find("Shopping");
        // Skin-tagged objects are collected once, so objects created later are not repainted.
        ObjetosComSkin = GameObject.FindGameObjectsWithTag("Skin");
        Globais = GameObject.Find("Globais");
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    /*
        Aplicando as mudanças de acordo com o valor de Cash do jogador
        1 - Selecionando o item
        2 - Verifica se objeto que pegou o evento tem as informações de algum objeto da Scroll View
    */
    public void modificaSkin()
    {
        DadosPlayer _dados = Globais.GetComponent<DadosPlayer>();
        // The button sits under the list item, whose first Text holds the skin name.
        GameObject volta = transform.parent.gameObject;
        ItensShopping _itenShopping = shopping.GetComponent<ItensShopping>();
        //for em todas as skins 
        for ( int index = 0; index < _itenShopping.skinsDisponiveis.Length; index++ )
            if ( _itenShopping.skinsDisponiveis[index].Nome == volta.gameObject.GetComponentsInChildren<UnityEngine.UI.Text>()[0].text && _dados.Cash >= _itenShopping.skinsDisponiveis[index].Preco )
            {
                _dados.Cash -= _itenShopping.skinsDisponiveis[index].Preco;
                _dados.SkinAtual = _itenShopping.skinsDisponiveis[index].Nome;
                print("Compra Realizada - Cash Atual: " + _dados.Cash);
                // loop para todos os objetos com a tag Skin mudando material dos mesmos
                foreach ( GameObject i in ObjetosComSkin )
                    mudaMaterial(i, _itenShopping.skinsDisponiveis[index].Textura);

            }
    }

    void mudaMaterial ( GameObject obj, Texture2D textura )
    {
        //verifica todos os materiais do objeto e muda somente o que tem o nome 
        foreach ( Material mat in obj.GetComponent<Renderer>().materials )
        {
            print(mat.name);
            // Renderer.materials returns instanced copies named with " (Instance)", so only a
            // material named "Skin" is retextured.
            if ( mat.name == "Skin (Instance)" )
            {
                mat.SetTexture("_MainTex", textura);
            }
        }
    }

}
