using UnityEngine;
using UnityEngine.UI;

public class game : MonoBehaviour
{
    //DINERO Y PROGRESO
    public double money, totIncome, totSpent;
    public int level;      //ultima especie desbloqueada (0 a 9)
    public int setFish;    //especie seleccionada
    public int numFish;    //peces en el estanque

    //BOOSTS DE LOS ADS
    public float Reduce;      //0.5 con el 50% de descuento
    public float Profit;      //0.5 con el 150%
    public float Addtime = 1; //0 con el crecimiento instantaneo

    public AudioSource audio;
    public AudioClip Sell;

    //TEXTOS
    public Text moneyText, lvlCost, incSpace, fMoneyCost;
    public Text[] rtText, iiText, rpText;

    //PRECIO, VALOR Y SEGUNDOS DE CRECIMIENTO DE CADA ESPECIE
    private double[] price = { 10, 60, 300, 1500, 8000, 40000, 200000, 1000000, 5000000, 25000000 };
    private double[] income = { 15, 90, 450, 2250, 12000, 60000, 300000, 1500000, 7500000, 37500000 };
    private double[] time = { 5, 8, 12, 18, 25, 35, 50, 70, 100, 150 };

    //NIVEL DE CADA MEJORA: 0 estanque, 2 bolsa, 3+i tiempo, 13+i valor, 23+i precio de la especie i
    private int[] upgrades = new int[33];

    private canvas canvas;
    private allTexts texts;

    private void Start()
    {
        canvas = GetComponent<canvas>();
        texts = GetComponent<allTexts>();

        level = PlayerPrefs.GetInt("Level");
        numFish = PlayerPrefs.GetInt("numFish");
        double.TryParse(PlayerPrefs.GetString("money"), out money);
        double.TryParse(PlayerPrefs.GetString("totIncome"), out totIncome);
        double.TryParse(PlayerPrefs.GetString("totSpent"), out totSpent);
        for (int k = 0; k < upgrades.Length; k++)
        {
            upgrades[k] = PlayerPrefs.GetInt("upgrade" + k);
        }
        PlayerPrefs.SetString("levelCost", LevelCost.ToString());
    }

    //MEJORAS GENERALES
    public int maxCap { get { return 10 + 10 * upgrades[0]; } }
    public double LevelCost { get { return 100 * System.Math.Pow(10, level); } }
    public double SpaceCost { get { return nextCost(50, 0); } }
    public double freeMoneyCost { get { return nextCost(200, 2); } }

    //MEJORAS DE CADA ESPECIE
    public double getRTArray(int i) { return nextCost(price[i] * 5, 3 + i); }
    public double getIIArray(int i) { return nextCost(price[i] * 8, 13 + i); }
    public double getRPArray(int i) { return nextCost(price[i] * 6, 23 + i); }
    public int getUpgradeArray(int k) { return upgrades[k]; }

    //cada nivel cuesta el doble que el anterior
    private double nextCost(double first, int k)
    {
        return first * System.Math.Pow(2, upgrades[k]);
    }

    //cada nivel de mejora es un 10%
    public double getPrice(int i)
    {
        return price[i] * System.Math.Pow(0.9, upgrades[23 + i]);
    }

    public double getIncome(int i)
    {
        return income[i] * System.Math.Pow(1.1, upgrades[13 + i]) * (1 + Profit);
    }

    public float getTime(int i)
    {
        return (float)System.Math.Round(time[i] * System.Math.Pow(0.9, upgrades[3 + i]) * Addtime, 1);
    }

    //DINERO EN CORTO: 999.5, 1.50K, 2.00M...
    public string convertNumber(double x)
    {
        string[] units = { "", "K", "M", "B", "T" };
        int u = 0;
        while (System.Math.Round(x, 2) >= 1000 && u < units.Length - 1)
        {
            x /= 1000;
            u++;
        }
        return x.ToString(u == 0 ? "0.##" : "0.00") + units[u];
    }

    //ACTUALIZA LO QUE MUESTRAN LOS PANELES
    public void showText()
    {
        moneyText.text = convertNumber(money);
        lvlCost.text = convertNumber(LevelCost);
        incSpace.text = convertNumber(SpaceCost);
        fMoneyCost.text = convertNumber(freeMoneyCost);
        for (int i = 0; i <= level; i++)
        {
            rtText[i].text = convertNumber(getRTArray(i));
            iiText[i].text = convertNumber(getIIArray(i));
            rpText[i].text = convertNumber(getRPArray(i));
        }
        texts.showStats();
        texts.showInfo();
        canvas.checkUpgradesAvailability();
    }

    //EL CRECIMIENTO INSTANTANEO CAMBIA LOS TIEMPOS
    public void changeTimeAd()
    {
        texts.showInfo();
    }
}
