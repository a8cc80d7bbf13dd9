using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/*
 *  Exemplo: faz a parte do motor na cena da oficina
 *
 */
public static class Oficina
{
    public static void Main(string[] args)
    {
        // Cash comes from args[0], so an empty args array throws here.
        MontaCena(args);
        Console.WriteLine(Estado());
        string linha;
        // Stops at end of input or once a click has loaded another scene (Jogar loads scene 1, as
        // the tests check).
        while (SceneManager.GetActiveScene().buildIndex == 0 && (linha = Console.ReadLine()) != null)
            Console.WriteLine(Clica(linha));
    }

    // args: Cash inicial, depois Nome=Preco por skin
    public static void MontaCena(string[] args)
    {
        SceneManager.LoadScene(0);
        var onibus = new GameObject("Onibus") { tag = "Player" };
        // args[0] is the Cash; each later "Nome=Preco" pair, such as "Azul=10", becomes one
        // ShopSkin in argument order.
        onibus.AddComponent<Painel>().skinsDisponiveis = args.Skip(1).Select(Skin).ToArray();
        var carroceria = Filho(onibus, "Carroceria");
        carroceria.tag = "Skin";
        // Only the first material is named "Skin"; TexturaDe reads its instanced copy, "Skin
        // (Instance)".
        carroceria.AddComponent<Renderer>().sharedMaterials = new[] { new Material("Skin"), new Material("Vidro") };
        // float.Parse follows the current culture, so a decimal such as "2.5" depends on the
        // machine's separator.
        new GameObject("Globais").AddComponent<DadosPlayer>().Cash = float.Parse(args[0]);

        // O prefab fica fora da cena, sob um objeto inativo
        var prefabs = new GameObject("Prefabs");
        // While this parent is inactive, Find, GetComponentsInChildren and RunFrame skip the
        // prefab and its SelecionaItem.
        prefabs.SetActive(false);
        var item = Filho(prefabs, "ItemSkin");
        Filho(item, "Miniatura").AddComponent<RawImage>();
        Filho(item, "Nome").AddComponent<Text>();
        Filho(item, "Preco").AddComponent<Text>();
        Filho(item, "Comprar").AddComponent<SelecionaItem>();
        new GameObject("Shopping").AddComponent<ItensShopping>().PrefabItemSkin = item;

        // Both scroll views and CashText are shared by every menu object created in the loop
        // below.
        var skins = new GameObject("Scroll View Skins");
        Filho(skins, "ContentSkins");
        var rodas = new GameObject("Scroll View Rodas");
        var cash = new GameObject("CashText");
        cash.AddComponent<Text>();
        foreach (MenuOficina.ButtonType tipo in Enum.GetValues<MenuOficina.ButtonType>())
        {
            // Each menu object is named after its ButtonType value so that Clica can Find it by
            // the command word.
            var menu = new GameObject(tipo.ToString()).AddComponent<MenuOficina>();
            menu._buttonType = tipo;
            menu.opcaoSkins = skins;
            menu.opcaoRodas = rodas;
            menu.CashText = cash;
        }
        MonoBehaviour.RunFrame();
    }

    static ShopSkin Skin(string par)
    {
        // A pair without '=' leaves p[1] missing and throws; "a=1=2" uses only "1".
        string[] p = par.Split('=');
        // The same blank texture serves as both the thumbnail and the skin texture, named after
        // the skin.
        var textura = new Texture2D(1, 1) { name = p[0] }; // imagem em branco
        return new ShopSkin { Nome = p[0], Preco = float.Parse(p[1]), Miniatura = textura, Textura = textura };
    }

    static GameObject Filho(GameObject pai, string nome)
    {
        var filho = new GameObject(nome);
        filho.transform.parent = pai.transform;
        return filho;
    }

    // Uma linha é um clique
    public static string Clica(string linha)
    {
        // The count of 2 keeps the rest of the line as one argument, so "comprar Azul Claro" gives
        // "Azul Claro"; an empty line leaves only "" and falls to the help text.
        string[] partes = linha.Trim().Split(' ', 2, StringSplitOptions.TrimEntries);
        string comando = partes[0];
        // Null when the line has no argument.
        string argumento = partes.ElementAtOrDefault(1);
        if (comando == "comprar")
        {
            // Só o que está na tela
            SelecionaItem botao = GameObject.Find("ContentSkins")?.GetComponentsInChildren<SelecionaItem>()
                .FirstOrDefault(b => b.transform.parent.gameObject.GetComponentsInChildren<Text>()[0].text == argumento);
            // Null when ContentSkins is not active or no item's first Text, its Nome, equals the
            // argument exactly.
            if (botao is null)
                return "Nenhum item " + argumento + " na tela";
            botao.modificaSkin();
        }
        else if (Enum.IsDefined(typeof(MenuOficina.ButtonType), comando))
        {
            // Enum.TryParse is case-sensitive and also accepts numbers ("0" gives Failed); a
            // missing or unknown argument gives Finished.
            Advertisement.NextResult = Enum.TryParse(argumento, out ShowResult resultado) ? resultado : ShowResult.Finished;
            GameObject.Find(comando).GetComponent<MenuOficina>().OnClic();
        }
        else
            return "Comandos: Skins, Rodas, Jogar, GanharCash, comprar NOME";
        // Lets Start run on objects the click activated or created, before state is read.
        MonoBehaviour.RunFrame();
        // Estado needs "Globais" and "CashText", which LoadScene clears, so after a scene change
        // only PlayerPrefs is reported.
        if (SceneManager.GetActiveScene().buildIndex != 0)
            return $"PlayerPrefs: SkinAtual={PlayerPrefs.GetString("SkinAtual")} Cash={PlayerPrefs.GetFloat("Cash")} CarroAtual="
                + $"{PlayerPrefs.GetInt("CarroAtual")} ModoJogavel={PlayerPrefs.GetInt("ModoJogavel")} Modo={PlayerPrefs.GetString("Modo")}";
        return Estado();
    }

    public static string Estado()
    {
        DadosPlayer dados = GameObject.Find("Globais").GetComponent<DadosPlayer>();
        // Reading materials renames each copy with " (Instance)".
        Texture textura = TexturaDe("Skin (Instance)");
        // The bool casts show whether each scroll view is currently found, meaning it exists and
        // is active.
        return "Cash=" + dados.Cash + " SkinAtual=" + dados.SkinAtual
            + " Skins=" + (bool)GameObject.Find("Scroll View Skins") + " Rodas=" + (bool)GameObject.Find("Scroll View Rodas")
            + " Textura=" + textura?.name + " CashText=" + GameObject.Find("CashText").GetComponent<Text>().text;
    }

    // A textura do material do ônibus com esse nome
    public static Texture TexturaDe(string material) => GameObject.FindGameObjectWithTag("Skin").GetComponent<Renderer>()
        .materials.First(m => m.name == material).GetTexture("_MainTex");
}
