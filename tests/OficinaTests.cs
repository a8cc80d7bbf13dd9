/*
 * Each test rebuilds the workshop with Cash 30 and the skins Azul at 10 and Vermelho at 25. It
 * then clicks through Oficina.Clica and checks the scene objects, DadosPlayer and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's scene and PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class OficinaTests
{
    static DadosPlayer MontaCena()
    {
        // LoadScene inside MontaCena clears objects from earlier tests, but PlayerPrefs keeps its
        // values between tests.
        Oficina.MontaCena(new[] { "30", "Azul=10", "Vermelho=25" });
        return GameObject.Find("Globais").GetComponent<DadosPlayer>();
    }

    [Fact]
    public void ListaUmItemPorSkinComPaineisFechados()
    {
        MontaCena();
        Assert.Null(GameObject.Find("Scroll View Skins"));
        Assert.Null(GameObject.Find("Scroll View Rodas"));

        Oficina.Clica("Skins");
        GameObject content = GameObject.Find("ContentSkins");
        // Each item lists its Nome and then its Preco, with items in argument order; the price 10f
        // shows as "10".
        Assert.Equal(new[] { "Azul", "10", "Vermelho", "25" }, content.GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal(new[] { "Azul", "Vermelho" }, content.GetComponentsInChildren<RawImage>().Select(r => r.texture.name));
        // Consecutive items sit 210 apart on y: 568 - 358 = 210.
        Assert.Equal(new[] { 568f, 358f }, content.GetComponentsInChildren<SelecionaItem>().Select(b => b.transform.parent.localPosition.y));
    }

    [Fact]
    public void SkinsERodasMostramUmPainelEEscondemOOutro()
    {
        MontaCena();
        Oficina.Clica("Skins");
        Assert.True(GameObject.Find("Scroll View Skins"));
        Assert.False(GameObject.Find("Scroll View Rodas"));

        Oficina.Clica("Rodas");
        Assert.False(GameObject.Find("Scroll View Skins"));
        Assert.True(GameObject.Find("Scroll View Rodas"));
    }

    [Fact]
    public void CompraPintaSoOMaterialSkinEPedeCashSuficiente()
    {
        DadosPlayer dados = MontaCena();
        Oficina.Clica("Skins");
        Oficina.Clica("comprar Vermelho");
        // Vermelho costs 25, so 30 - 25 = 5.
        Assert.Equal(5, dados.Cash);
        Assert.Equal("Vermelho", dados.SkinAtual);
        Assert.Equal("Vermelho", Oficina.TexturaDe("Skin (Instance)").name);
        Assert.Null(Oficina.TexturaDe("Vidro (Instance)"));

        // Too little Cash: nothing changes.
        Oficina.Clica("comprar Azul");
        // Azul costs 10, more than the 5 left, so the purchase is refused.
        Assert.Equal(5, dados.Cash);
        Assert.Equal("Vermelho", dados.SkinAtual);
    }

    [Fact]
    public void AnuncioSoDaCreditosQuandoConcluido()
    {
        DadosPlayer dados = MontaCena();
        Oficina.Clica("GanharCash Skipped");
        Oficina.Clica("GanharCash Failed");
        // Skipped and Failed results leave the starting 30 unchanged.
        Assert.Equal(30, dados.Cash);

        Oficina.Clica("GanharCash");
        // No argument means Finished, which adds 2: 30 becomes 32.
        Assert.Equal(32, dados.Cash);
        Assert.Equal(32, PlayerPrefs.GetFloat("Cash"));
        Assert.Equal("32", GameObject.Find("CashText").GetComponent<Text>().text);
    }

    [Fact]
    public void JogarGuardaOsDadosECarregaACena1()
    {
        DadosPlayer dados = MontaCena();
        Oficina.Clica("Skins");
        Oficina.Clica("comprar Azul");
        Oficina.Clica("GanharCash");
        Oficina.Clica("Jogar");
        Assert.True(dados.ModoJogavel);
        Assert.Equal("Azul", PlayerPrefs.GetString("SkinAtual"));
        // The 30 starting Cash, minus Azul's price of 10, plus the ad reward of 2, gives 22.
        Assert.Equal(22, PlayerPrefs.GetFloat("Cash"));
        // CarroAtual is never changed in this flow, so it stays at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CarroAtual"));
        Assert.Equal(1, PlayerPrefs.GetInt("ModoJogavel"));
        Assert.Equal("SaindoOficina", PlayerPrefs.GetString("Modo"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
