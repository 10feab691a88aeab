using UnityEngine;




/// <summary>
/// Liste de combos jouable
/// </summary>
class ComboList : MonoBehaviour
{

    /// <summary>
    /// Nb de combos maximum a avoir en memoire
    /// </summary>
    private const int maxCombos = 15;

    /// <summary>
    /// Liste de Combos disponibles
    /// </summary>
    private  static Attacks[][] combination;

    /// <summary>
    /// Nombre de coups disponibles
    /// </summary>
    private static int nbCombos = 6;

    /// <summary>
    /// Rows are indexed in step with Anim, and both stay null until Start has run.
    /// </summary>
    public static Attacks[][] Combination
    {
        get { return combination; }
    }

    /// <summary>
    /// noms des animations des combos (placees dans le meme ordre que les combos)
    /// </summary>
    private static string[] anim;

    public static string[] Anim
    {
        get { return anim; }
    }

    /// <summary>
    /// Links : specifie quels combos peuvent avoir un lien entre eux
    /// a placer dans l'ordre decrit dans l'autre liste
    /// </summary>
    private static int[][] comboLinks;

    public static int[][] ComboLinks
    {
        get { return comboLinks; }
        set { comboLinks = value; }
    }


    void Start()
    {
        ComboInitialisation();
    }

    /// <summary>
    /// Initialisation des combos (de maniєre hard-codee)
    /// </summary>
    private void ComboInitialisation()
    {
        nbCombos = 6;

        // Eight combos fill anim slots 0 to 7. The remaining slots stay null.
        combination = new Attacks[8][];
        anim = new string[20];

        combination[0] = new Attacks[2];
        combination[0][0] = Attacks.X;
        combination[0][1] = Attacks.X;
        anim[0] = "x_Attack_2";


        combination[1] = new Attacks[3];
        combination[1][0] = Attacks.X;
        combination[1][1] = Attacks.X;
        combination[1][2] = Attacks.X;
        anim[1] = "x_Attack_3";

        combination[2] = new Attacks[3];
        combination[2][0] = Attacks.X;
        combination[2][1] = Attacks.X;
        combination[2][2] = Attacks.Y;
        anim[2] = "y_Attack_1";

        combination[3] = new Attacks[4];
        combination[3][0] = Attacks.X;
        combination[3][1] = Attacks.X;
        combination[3][2] = Attacks.X;
        combination[3][3] = Attacks.X;
        anim[3] = "x_Attack_4";

        combination[4] = new Attacks[4];
        combination[4][0] = Attacks.X;
        combination[4][1] = Attacks.X;
        combination[4][2] = Attacks.Y;
        combination[4][3] = Attacks.Y;
        anim[4] = "y_Attack_3";

        combination[5] = new Attacks[4];
        combination[5][0] = Attacks.X;
        combination[5][1] = Attacks.X;
        combination[5][2] = Attacks.X;
        combination[5][3] = Attacks.Y;
        anim[5] = "Combo_2";

        combination[6] = new Attacks[2];
        combination[6][0] = Attacks.Y;
        combination[6][1] = Attacks.Y;
        anim[6] = "y_Attack_2";

        combination[7] = new Attacks[3];
        combination[7][0] = Attacks.Y;
        combination[7][1] = Attacks.Y;
        combination[7][2] = Attacks.Y;
        // Shares its animation with combination 4.
        anim[7] = "y_Attack_3";


        // Each row starts with a combo, followed by the combos that begin with its sequence and
        // add one press. For example, row 1 lists XXX, then XXXX and XXXY.
        comboLinks = new int[4][];

        comboLinks[0] = new int[3];
        comboLinks[0][0] = 0;
        comboLinks[0][1] = 1;
        comboLinks[0][2] = 2;
        comboLinks[1] = new int[3];
        comboLinks[1][0] = 1;
        comboLinks[1][1] = 3;
        comboLinks[1][2] = 5;
        comboLinks[2] = new int[2];
        comboLinks[2][0] = 2;
        comboLinks[2][1] = 4;

        comboLinks[3] = new int[2];
        comboLinks[3][0] = 6;
        comboLinks[3][1] = 7;
    }

    /// <summary>
    /// Affiche des infos des combos en memoire (debuggage)
    /// </summary>
    private void DisplayCombos()
    {
        // Walks the eight combinations, so it logs only anim slots 0 to 7.
        for (int i = 0; i < Combination.Length; i++)
        {
            Debug.Log("Combo " + i + " : " + anim[i]);
            for (int j = 0; j < Combination[i].Length; j++)
            {
                Debug.Log("\tCoup " + j + " : " + Combination[i][j]);
            }
        }
    }

    /// <summary>
    /// Initialisation des liens entre combos
    /// </summary>
    private void InitLinks()
    {
       
    }

}
