using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class TestAds : MonoBehaviour
{
    [SerializeField] private GameObject loadingPanel;
    [SerializeField] private Text charText;

    /// <summary>
    /// OnLoad ignores any balance load whose id differs from this one.
    /// </summary>
    [SerializeField] private string bookId;

    private bool adsLoaded = false;
    private bool balanceLoaded = false;

    [Serializable]
    public class CharInfo
    {
        public string name;
        public int age;
        public float health;
    }

    private void Start()
    {
        // Write something to char's text, while loading
        charText.text = "Загрузка данных..\n";
    }

    private void OnEnable()
    {
        // The panel stays up until both the ads and the balance callbacks have run.
        loadingPanel.SetActive(true);
        // Add our method to load events
        GBNHZinit.AddOnLoadListener(OnAdsLoad);
        LANRIDORCloud.AddOnLoadListener(OnLoad);
    }

    private void OnDisable()
    {
        // Remove our method from load events
        GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
        LANRIDORCloud.RemoveOnLoadListener(OnLoad);
    }

    // Event for ads load
    // bool ok - true, if loading was successful
    // false otherwise
    void OnAdsLoad(bool ok)
    {

        // Write some info to char's text
        charText.text += !ok ? "Не загружены данные по Crosspromo и Youtube\n"
                             : "Загружены данные по Crosspromo и Youtube\n";

        // Hide loading panel, if balance is loaded
        adsLoaded = true;
        if (balanceLoaded)
            loadingPanel.SetActive(false);
    }

    // Event for balance file load
    // string id - id of downloaded balance
    // bool succsess - true, if sucsessfully loaded from cloud
    // false if can't access file (may be takes data from file)
    void OnLoad(string id, bool succsess)
    {
        // Check, if id is the same we are expecting
        if (id == bookId)
        {

            // Get array of CharInfo structures
            // Pass book id as a first argument
            // and string with worksheet name
            CharInfo[] chars = LANRIDORCloud.ReadSheet<CharInfo>(bookId, "characters");
            // Null means the sheet gave no rows. succsess tells the cloud apart from the local
            // file in the message.
            if (chars != null)
            {
                // Write some info about characters
                charText.text += !succsess ? "<color=red>Облако недоступно</color>\n" +
                                             "Загружены данные из <b>файла</b>\n"
                                           : "Облако доступно\n" +
                                             "Загружены данные из <b>облака</b>\n";
                // Each line reads "index - name (age) health", with health in red.
                for (int i = 0; i < chars.Length; i++)
                    charText.text += i + " - " + chars[i].name
                        + " (" + chars[i].age + ") " + "<color=red>" + chars[i].health + "</color>" + "\n";
            }
            else
            {
                charText.text += !succsess ? "<color=red>Облако недоступно</color>\n" +
                                             "Данных в файле нет\n"
                                           : "Облако доступно\n" +
                                             "Данных нет\n";
            }

            // Hide loading panel, if ads are loaded
            balanceLoaded = true;
            // The balance path hides the panel only if the ads callback has already run.
            if (adsLoaded)
                loadingPanel.SetActive(false);
        }
    }


    public void Restart()
    {
        // The panel is shown again before scene 0 reloads.
        loadingPanel.SetActive(true);
        SceneManager.LoadScene(0);
    }

    public void Reward()
    {
        charText.text = "Reward\n";
    }
}
