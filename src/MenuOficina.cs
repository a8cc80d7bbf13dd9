/*
 *  Gerencia o Menu da Oficina
 * 
 */

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class MenuOficina : MonoBehaviour
{
    /// <summary>
    /// OnClic branches only on this value, so each button's component sets which of the four
    /// actions it performs.
    /// </summary>
    public ButtonType _buttonType;
    public GameObject opcaoSkins;
    public GameObject opcaoRodas;
    GameObject Globais;
    public GameObject Onibus;
    public GameObject CashText;
    /// <summary>
    /// Added to Cash only when the ad is watched to the end; skipped or failed ads give nothing.
    /// </summary>
    public int CreditosAganhar = 2;

    void Start()
    {

    }
    public enum ButtonType
    {
        Skins,
        Rodas,
        Jogar,
        GanharCash
    }
    public void OnClic()
    {
        switch (_buttonType)
        {
            case ButtonType.Skins:
                // Showing one panel and hiding the other keeps at most one shop list visible.
                opcaoSkins.SetActive(true);
                opcaoRodas.SetActive(false);
                break;
            case ButtonType.GanharCash: //Anúncio em vídeo
                MostraAnuncio();
                break;
            case ButtonType.Rodas:
                opcaoRodas.SetActive(true);
                opcaoSkins.SetActive(false);
                break;
            case ButtonType.Jogar:
                // Playing copies the shared DadosPlayer state into PlayerPrefs and saves it before
                // loading build index 1, so the next scene can restore skin, cash and car;
                // ModoJogavel is stored as 1 and Modo marks the exit from the workshop.
                Globais = GameObject.Find("Globais");
                DadosPlayer _pref = Globais.GetComponent<DadosPlayer>();
                _pref.ModoJogavel = true;
                //Preferências do Player
                PlayerPrefs.SetString("SkinAtual", _pref.SkinAtual);
                PlayerPrefs.SetFloat("Cash", _pref.Cash);
                PlayerPrefs.SetInt("CarroAtual", _pref.CarroAtual);
                PlayerPrefs.SetInt("ModoJogavel", 1);
                PlayerPrefs.SetString("Modo", "SaindoOficina");
                PlayerPrefs.Save();


                SceneManager.LoadScene(1);
                break;
        }
    }

    public void MostraAnuncio()
    {
        Debug.Log("Aguardando video....");
        ShowOptions options = new ShowOptions();
        // The ad runs asynchronously; its outcome reaches HandleShowResult through this callback
        // rather than as a return value.
        options.resultCallback = HandleShowResult; 
        Advertisement.Show(null, options);
    }
    void HandleShowResult(ShowResult result)
    {
        // Every outcome except Finished is only logged; Finished alone changes Cash.
        switch (result)
        {
            // Credits go to the player's Cash, which is saved to PlayerPrefs. For example, 5 becomes 7
            // with the default of 2.
            case ShowResult.Finished:
                Debug.Log("Video concluido. Jogador Ganhou " + CreditosAganhar + " creditos.");
                DadosPlayer _pref = GameObject.Find("Globais").GetComponent<DadosPlayer>();
                _pref.Cash += CreditosAganhar;
                PlayerPrefs.SetFloat("Cash", _pref.Cash);
                PlayerPrefs.Save();
                // The label is optional; when assigned it is refreshed from the value just saved.
                if (CashText)
                {
                    CashText.GetComponent<Text>().text = PlayerPrefs.GetFloat("Cash").ToString();
                }
                PlayerPrefs.Save();
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video foi pulado.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Falha ao tentar mostrar o video.");
                break;
        }
    }
}
