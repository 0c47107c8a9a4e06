/*
 * Writes every localized label of the store, stats, quick-action, settings, error and next-species
 * panels, choosing Spanish when the device language is Spanish and English otherwise. Start caches
 * the game component on the "stats" object and the language name, then calls selectLanguage 0.2
 * seconds later through Invoke. selectLanguage runs one of the two setTexts methods, which assign
 * fixed strings and call showInfo and showStats for the values that come from PlayerPrefs and the
 * game component. nextMessage, showStats and showInfo are public and rebuild only their own
 * labels, so they can be called again when those values change.
 */
using UnityEngine;
using UnityEngine.UI;

public class allTexts : MonoBehaviour
{

	/// <summary>
	/// Found by name in Start; the game component on it supplies prices, incomes, times, totals and
	/// number formatting.
	/// </summary>
	private GameObject stat;                //por si se oculta su hijo
    /// <summary>
    /// Set in Start; every number shown here is read or formatted through it, so setTexts and the
    /// show methods need Start to have run.
    /// </summary>
    private game info;

    public static SystemLanguage systemLanguage;

    //GENERAL UPGRADES
    public Text titleStore,levelTitle, levelDescription, tankTitle, tankDescription, moneyTitle, moneyDescription, 
        //OCEAN 1
        T1timeTitle, T1timeDescription, T1incomeTitle, T1incomeDescription, T1tcostTitle, T1tcostDescription,
        //OCEAN 2
        T2timeTitle, T2timeDescription, T2incomeTitle, T2incomeDescription, T2tcostTitle, T2tcostDescription,
    //OCEAN 3
    T3timeTitle, T3timeDescription, T3incomeTitle, T3incomeDescription, T3tcostTitle, T3tcostDescription,
    //OCEAN 4
    T4timeTitle, T4timeDescription, T4incomeTitle, T4incomeDescription, T4tcostTitle, T4tcostDescription,
    //OCEAN 5
    T5timeTitle, T5timeDescription, T5incomeTitle, T5incomeDescription, T5tcostTitle, T5tcostDescription,
    //OCEAN 6
    T6timeTitle, T6timeDescription, T6incomeTitle, T6incomeDescription, T6tcostTitle, T6tcostDescription,
    //OCEAN 7
    T7timeTitle, T7timeDescription, T7incomeTitle, T7incomeDescription, T7tcostTitle, T7tcostDescription,
    //OCEAN 8
    T8timeTitle, T8timeDescription, T8incomeTitle, T8incomeDescription, T8tcostTitle, T8tcostDescription,
    //OCEAN 9
    T9timeTitle, T9timeDescription, T9incomeTitle, T9incomeDescription, T9tcostTitle, T9tcostDescription,
    //OCEAN 10
    T10timeTitle, T10timeDescription, T10incomeTitle, T10incomeDescription, T10tcostTitle, T10tcostDescription;

    //STATS
    public Text titleStats;
    /// <summary>
    /// Needs at least ten entries, one per species: showStats writes indexes 0 to 9.
    /// </summary>
    public Text[] sold;
    public Text totIncome, totSpent;
    /// <summary>
    /// Each array needs ten entries; showInfo fills entries up to the current level with values and
    /// the rest with question marks.
    /// </summary>
    public Text[] cost, value, time;

    //QUICK ACTIONS
    public Text instant,increase15, discount;

    //HELP
    public Text booststutorial;

    //SETTINGS
    public Text settings, mute, settingsTutorial, freepik;


    //ERROR MESSAGE
    public Text titleError, errorMessage;

    //NEXT SPECIE
    public Text titleNext, buyMessage;

    /// <summary>
    /// Cached from PlayerPrefs "Level" in Start and read again by showInfo each time it runs, so
    /// the species reveal follows the stored level rather than this copy.
    /// </summary>
    private int level;
    private string language;

    private void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing, which here means only the first
        // species counts as unlocked.
        level = PlayerPrefs.GetInt("Level");
        stat = GameObject.Find("stats");
        info = stat.GetComponent<game>();
        // selectLanguage runs 0.2 seconds later, not during Start; language is assigned on the
        // next line, which still comes first because an Invoke callback cannot run before Start
        // returns.
        Invoke("selectLanguage", 0.2f);
        language = Application.systemLanguage.ToString();
    }

    public void selectLanguage()
    {
        // Compares the enum name, so only SystemLanguage.Spanish picks Spanish; Catalan, Basque or
        // any other language falls back to English.
        if (language.Equals("Spanish"))
        {
            setTextsSpanish();
            
        }
        else
        {
            setTextsEnglish();
        }
    }

        //IDIOMAS ESPAÑOL E INGLÉS//

        //ESPAÑOL//
        public void setTextsSpanish()
    {
        //GENERAL UPGRADES
        titleStore.text = "Mejoras Generales";
        // Store entries come in title/description pairs per upgrade; each Text must be assigned in
        // the Inspector, or a NullReferenceException stops the rest of this method.
        levelTitle.text = "Nueva especie";
        levelDescription.text = "Desbloquea la siguiente especie";
        tankTitle.text = "Gran estanque";
        tankDescription.text = "Incrementa tu estanque +10";
        moneyTitle.text = "Bolsa de valores";
        moneyDescription.text = "Incrementa tus ganancias por segundo";
        //OCEAN 1
        T1timeTitle.text = "Comida quasi-premium";
        // Spanish descriptions name the animal for the first two species and state a 10% change
        // from the third on.
        T1timeDescription.text = "Los cangrejos crecen con mayor rapidez";
        T1incomeTitle.text = "Caracol dorado";
        T1incomeDescription.text = "Los cangrejos ahora te dan mayor ganancia";
        T1tcostTitle.text = "Descuento permanente";
        T1tcostDescription.text = "Los cangrejos son menos costosos";
        //OCEAN 2
        T2timeTitle.text = "Comida premium";
        T2timeDescription.text = "Los peces crecen con mayor rapidez";
        T2incomeTitle.text = "Dorado";
        T2incomeDescription.text = "Los peces ahora te dan mayor ganancia";
        T2tcostTitle.text = "Mayoreo I";
        T2tcostDescription.text = "Peces son menos costosos";
        //OCEAN 3
        T3timeTitle.text = "Comida naturista";
        T3timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T3incomeTitle.text = "Caballos de carrera";
        T3incomeDescription.text = "Incrementa su valor en un 10%";
        T3tcostTitle.text = "Mayoreo II";
        T3tcostDescription.text = "Descuento del 10%";
        //OCEAN 4
        T4timeTitle.text = "Plankton mejorado";
        T4timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T4incomeTitle.text = "Electrizante";
        T4incomeDescription.text = "Incrementa su valor en un 10%";
        T4tcostTitle.text = "Mayoreo III";
        T4tcostDescription.text = "Descuento del 10%";
        //OCEAN 5
        T5timeTitle.text = "Tinta de calamar";
        T5timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T5incomeTitle.text = "95% músculo";
        T5incomeDescription.text = "Incrementa su valor en un 10%";
        T5tcostTitle.text = "8 descuentos";
        T5tcostDescription.text = "Descuento del 10%";
        //OCEAN 6
        T6timeTitle.text = "No tan lento...";
        T6timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T6incomeTitle.text = "100 vidas...";
        T6incomeDescription.text = "Incrementa su valor en un 10%";
        T6tcostTitle.text = "Mayoreo IV";
        T6tcostDescription.text = "Descuento del 10%";
        //OCEAN 7
        T7timeTitle.text = "Festival del pez";
        T7timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T7incomeTitle.text = "Grandes dientes";
        T7incomeDescription.text = "Incrementa su valor en un 10%";
        T7tcostTitle.text = "Precios de temporada";
        T7tcostDescription.text = "Descuento del 10%";
        //OCEAN 8
        T8timeTitle.text = "Comida de mar y tierra";
        T8timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T8incomeTitle.text = "Dientes blancos";
        T8incomeDescription.text = "Incrementa su valor en un 10%";
        T8tcostTitle.text = "Grandes precios";
        T8tcostDescription.text = "Descuento del 10%";
        //OCEAN 9
        T9timeTitle.text = "Grandes rayas";
        T9timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T9incomeTitle.text = "Rayas para todos";
        T9incomeDescription.text = "Incrementa su valor en un 10%";
        T9tcostTitle.text = "No le tengas miedo";
        T9tcostDescription.text = "Descuento del 10%";
        //OCEAN 10
        T10timeTitle.text = "Aleta dorsal mejorada";
        T10timeDescription.text = "Reduce el tiempo de crecimiento en un 10%";
        T10incomeTitle.text = "Superpredador";
        T10incomeDescription.text = "Incrementa su valor en un 10%";
        T10tcostTitle.text = "Migraciones anuales";
        T10tcostDescription.text = "Descuento del 10%";

        // Called only after all store texts are set; it reads Level itself, so it needs no
        // argument from here.
        showInfo();

        //STATS
        titleStats.text = "Registro";
        // Recomputes the sold counts and totals in the chosen language, since showStats checks
        // language again rather than taking it from the caller.
        showStats();

        //QUICK ACTIONS
        instant.text = "Crecen al instante\npor 30 segundos";
        increase15.text = "Vende tus peces al \n150% por un minuto";
        discount.text = "Animales al 50% \npor un minuto";
        
        //HELP
        booststutorial.text = "Ayuda \n(ver tutorial)";

        //SETTINGS
        settings.text = "Ajustes";
        mute.text = "Desactivar \n sonido";
        settingsTutorial.text = "Ayuda \n(ver tutorial)";
        freepik.text = "Especial agradecimiento para Freepik®";

        //ERROR MESSAGE
        titleError.text = "Ha ocurrido un problema";
        errorMessage.text = "Lo sentimos, no hay ads por mostrar,\nintenta en unos momentos";

        //NEXT SPECIE
        titleNext.text = "Desbloquea la siguiente especie";
        // levelCost is stored as a string and parsed with float.Parse, which follows the current
        // culture's decimal separator; a value that does not parse throws FormatException and
        // leaves this label unchanged.
        buyMessage.text = "Compra la siguiente especie por " + info.convertNumber(float.Parse(PlayerPrefs.GetString("levelCost")));

    }

        public void setTextsEnglish()
    {
        //GENERAL UPGRADES
        titleStore.text = "General upgrades";
        levelTitle.text = "Market increase";
        levelDescription.text = "Unlocks next species";
        tankTitle.text = "Bigger tank";
        tankDescription.text = "Increases tank capacity";
        moneyTitle.text = "Stock market upgrades";
        moneyDescription.text = "More money per second";
        //OCEAN 1
        T1timeTitle.text = "Semi-premium food";
        // English descriptions name crabs only for the first species; later species share the
        // generic 10% texts.
        T1timeDescription.text = "Crabs grow faster than before";
        T1incomeTitle.text = "Golden Shells";
        T1incomeDescription.text = "Crabs are more profitable";
        T1tcostTitle.text = "Cheaper Shells";
        T1tcostDescription.text = "Crabs are cheaper than before";
        //OCEAN 2
        T2timeTitle.text = "Premium food";
        T2timeDescription.text = "Growth 10% faster";
        T2incomeTitle.text = "Golderfish";
        T2incomeDescription.text = "10% more valuable";
        T2tcostTitle.text = "Bulk prices I";
        T2tcostDescription.text = "10% off";
        //OCEAN 3
        T3timeTitle.text = "Organic food";
        T3timeDescription.text = "Growth 10% faster";
        T3incomeTitle.text = "Race horses breeding";
        T3incomeDescription.text = "10% more valuable";
        T3tcostTitle.text = "Bulk prices II";
        T3tcostDescription.text = "10% off";
        //OCEAN 4
        T4timeTitle.text = "Premium Plankton";
        T4timeDescription.text = "Growth 10% faster";
        T4incomeTitle.text = "Ready for the jelly?";
        T4incomeDescription.text = "10% more valuable";
        T4tcostTitle.text = "Bulk prices III";
        T4tcostDescription.text = "10% off";
        //OCEAN 5
        T5timeTitle.text = "Well armed";
        T5timeDescription.text = "Growth 10% faster";
        T5incomeTitle.text = "95% muscle";
        T5incomeDescription.text = "10% more valuable";
        T5tcostTitle.text = "Change of species";
        T5tcostDescription.text = "10% off";
        //OCEAN 6
        T6timeTitle.text = "Galapagos turtles";
        T6timeDescription.text = "Growth 10% faster";
        T6incomeTitle.text = "Sell the Shell!";
        T6incomeDescription.text = "10% more valuable";
        T6tcostTitle.text = "Shellebration";
        T6tcostDescription.text = "10% off";
        //OCEAN 7
        T7timeTitle.text = "A-gill-ity";
        T7timeDescription.text = "Growth 10% faster";
        T7incomeTitle.text = "Jawsome Sharks";
        T7incomeDescription.text = "10% more valuable";
        T7tcostTitle.text = "Seasonal prices";
        T7tcostDescription.text = "10% off";
        //OCEAN 8
        T8timeTitle.text = "Surf & turf food";
        T8timeDescription.text = "Growth 10% faster";
        T8incomeTitle.text = "What an animal!";
        T8incomeDescription.text = "10% more valuable";
        T8tcostTitle.text = "Great white prices";
        T8tcostDescription.text = "10% off";
        //OCEAN 9
        T9timeTitle.text = "Raydiation";
        T9timeDescription.text = "Growth 10% faster";
        T9incomeTitle.text = "Exchange rayte";
        T9incomeDescription.text = "10% more valuable";
        T9tcostTitle.text = "Raytastic";
        T9tcostDescription.text = "10% off";
        //OCEAN 10
        T10timeTitle.text = "Whale of fortune!";
        T10timeDescription.text = "Growth 10% faster";
        T10incomeTitle.text = "Orcastra";
        T10incomeDescription.text = "10% more valuable";
        T10tcostTitle.text = "Flipper coin";
        T10tcostDescription.text = "10% off";

        // Same order as the Spanish branch: species values first, then stats.
        showInfo();

        //STATS
        titleStats.text = "Stats";
        showStats();

        //QUICK ACTIONS
        instant.text = "Instant growth \nfor 30 seconds";
        increase15.text = "Sell pecies at 150% \nfor one minute";
        discount.text = "50% off all species \nfor a minute";
        

        //HELP
        booststutorial.text = "Help \n(tutorial)";

        //SETTINGS
        settings.text = "Settings";
        mute.text = "Mute";
        settingsTutorial.text = "Help \n(tutorial)";
        freepik.text = "Special thanks to Freepik®";

        //ERROR MESSAGE
        titleError.text = "Something went wrong";
        errorMessage.text = "We are sorry, there are no ads available, come back later";

        //NEXT SPECIE
        titleNext.text = "Unlock the next specie";
        // Same text that nextMessage rebuilds on its own, so both must change together if this
        // wording changes.
        buyMessage.text = "Buy the next specie for " + info.convertNumber(float.Parse(PlayerPrefs.GetString("levelCost")));
    }

        //ESTA FUNCIÓN SE LLAMA CUANDO SE QUIERE COMPRAR UNA ESPECIE, DEPENDIENDO
        //DEL IDIOMA LEVANTA UN MENSAJE 
        public void nextMessage()
    {
        // Repeats only the buyMessage lines of the two setTexts methods, letting the cost label
        // refresh without rewriting every other text.
        if (language.Equals("Spanish"))
        {
            buyMessage.text = "Compra la siguiente especie por " + info.convertNumber(float.Parse(PlayerPrefs.GetString("levelCost")));
        }else
        {
            buyMessage.text = "Buy the next specie for " + info.convertNumber(float.Parse(PlayerPrefs.GetString("levelCost")));
        }
    }

    //ESTADÍSTICAS
    public void showStats()
    {
        // Both branches write the same ten sold labels and two totals; only the wording differs.
        if (language.Equals("Spanish"))
        {
            for (int i = 0; i < 10; i++)
            {
                // Sold counts come from PlayerPrefs keys soldFish0 to soldFish9; a key never
                // written reads as 0.
                sold[i].text = "Vendidos: " + PlayerPrefs.GetInt("soldFish" + i);

            }
            // totSpent and totIncome are read straight from the game component and formatted by
            // convertNumber.
            totSpent.text = "Gastos totales: " + info.convertNumber(info.totSpent);
            totIncome.text = "Ganancias totales: " + info.convertNumber(info.totIncome);
        }
        else
        {
            for (int i = 0; i < 10; i++)
            {
                sold[i].text = "Sold: " + PlayerPrefs.GetInt("soldFish" + i);

            }
            totSpent.text = "Total spent: " + info.convertNumber(info.totSpent);
            totIncome.text = "Total income: " + info.convertNumber(info.totIncome);

        }
    }

    //MOSTRAR LA INFORMACIÓN DE CADA ESPECIE 
    public void showInfo()
    {

        // Reloaded on every call so species unlocked since Start are revealed.
        level = PlayerPrefs.GetInt("Level");

        if (language.Equals("Spanish"))
        {
            // Inclusive bound: with Level 3, species 0 to 3 show cost, value and time, and the
            // loop below puts question marks on 4 to 9.
            for (int i = 0; i <= level; i++)
            {
                cost[i].text = "Costo: " + info.convertNumber(info.getPrice(i));
                value[i].text = "Valor: " + info.convertNumber(info.getIncome(i));
                // getTime is concatenated as is, with only the seconds suffix added, unlike cost
                // and value which pass through convertNumber.
                time[i].text = "Tiempo: " + info.getTime(i) + " segs";

            }

            // Starts right after the last unlocked species; with Level 9 it runs zero times and
            // every species shows real values.
            for (int i = level + 1; i < 10; i++)
            {
                cost[i].text = "Costo: ???";
                value[i].text = "Valor: ???";
                time[i].text = "Tiempo: ???";
            }
        }
        else
        {
            for (int i = 0; i <= level; i++)
            {
                cost[i].text = "Cost: " + info.convertNumber(info.getPrice(i));
                value[i].text = "Value: " + info.convertNumber(info.getIncome(i));
                time[i].text = "Time: " + info.getTime(i) + " secs";

            }

            // Logs the level to the Unity console; only the English branch has this log.
            print(level+" level");

            // Only relabels locked species; their Text objects stay visible.
            for (int i = level + 1; i < 10; i++)
            {
                cost[i].text = "Cost: ???";
                value[i].text = "Value: ???";
                time[i].text = "Time: ???";
            }
        }

        

    }

}
