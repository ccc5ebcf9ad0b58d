/*
 * Shows one chosen object out of each of nine groups, based on nine integers saved in PlayerPrefs
 * under keys ending in 1 to 9. The saved value for key N is stored in _AvaType[N-1], and that
 * value (0 to 3) picks which element of the array _AvaTypeN gets activated. Start applies the
 * saved choices once when the component starts. onReAvaType can be called later: it hides the
 * first four objects of every group, then reads the keys and applies them again, so the display
 * follows changed values.
 */
using UnityEngine;

/// <summary>
/// Each of the nine groups is handled by the same steps, with only the key suffix, the array index
/// and the array field changing.
/// </summary>
public class RankingAvaType : MonoBehaviour
{
    /// <summary>
    /// Holds the nine values read from PlayerPrefs; slot i belongs to key suffix i+1 and array
    /// _AvaType(i+1). Every AllAvaType method reads from this array, so it must be filled before
    /// they run.
    /// </summary>
    private int[] _AvaType = new int[9];
	
    /// <summary>
    /// Each array starts empty and must be filled in the inspector with at least four objects,
    /// because indexes 0 to 3 are used directly.
    /// </summary>
    [Header("AvaType1")]
    public GameObject[] _AvaType1 = new GameObject[0];

    [Header("AvaType2")]
    public GameObject[] _AvaType2 = new GameObject[0];

    [Header("AvaType3")]
    public GameObject[] _AvaType3 = new GameObject[0];

    [Header("AvaType4")]
    public GameObject[] _AvaType4 = new GameObject[0];

    [Header("AvaType5")]
    public GameObject[] _AvaType5 = new GameObject[0];

    [Header("AvaType6")]
    public GameObject[] _AvaType6 = new GameObject[0];

    [Header("AvaType7")]
    public GameObject[] _AvaType7 = new GameObject[0];

    [Header("AvaType8")]
    public GameObject[] _AvaType8 = new GameObject[0];

    [Header("AvaType9")]
    public GameObject[] _AvaType9 = new GameObject[0];

    /// <summary>
    /// Unlike onReAvaType, this does not hide anything first, so objects already active in the
    /// scene stay active next to the chosen one.
    /// </summary>
    private void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so with no saved data the
        // first object of each group is shown.
        _AvaType[0] = PlayerPrefs.GetInt("GetAllAvatypeKey1");
        _AvaType[1] = PlayerPrefs.GetInt("GetAllAvatypeKey2");
        _AvaType[2] = PlayerPrefs.GetInt("GetAllAvatypeKey3");
        _AvaType[3] = PlayerPrefs.GetInt("GetAllAvatypeKey4");
        _AvaType[4] = PlayerPrefs.GetInt("GetAllAvatypeKey5");
        _AvaType[5] = PlayerPrefs.GetInt("GetAllAvatypeKey6");
        _AvaType[6] = PlayerPrefs.GetInt("GetAllAvatypeKey7");
        _AvaType[7] = PlayerPrefs.GetInt("GetAllAvatypeKey8");
        _AvaType[8] = PlayerPrefs.GetInt("GetAllAvatypeKey9");

        // The nine calls touch separate arrays and separate slots, so their order does not change
        // the result.
        AllAvaType1();
        AllAvaType2();
        AllAvaType3();
        AllAvaType4();
        AllAvaType5();
        AllAvaType6();
        AllAvaType7();
        AllAvaType8();
        AllAvaType9();
    }

    /// <summary>
    /// Hides the first four objects of every group, then reads the keys and applies them again.
    /// This leaves at most one of those four active in each group.
    /// </summary>
    public void onReAvaType()
    {
        // The hiding has to come before the AllAvaType calls below, or an object from an earlier
        // choice would stay visible next to the new one.
        _AvaType1[0].SetActive(false);
        _AvaType1[1].SetActive(false);
        _AvaType1[2].SetActive(false);
        _AvaType1[3].SetActive(false);

        _AvaType2[0].SetActive(false);
        _AvaType2[1].SetActive(false);
        _AvaType2[2].SetActive(false);
        _AvaType2[3].SetActive(false);

        _AvaType3[0].SetActive(false);
        _AvaType3[1].SetActive(false);
        _AvaType3[2].SetActive(false);
        _AvaType3[3].SetActive(false);

        _AvaType4[0].SetActive(false);
        _AvaType4[1].SetActive(false);
        _AvaType4[2].SetActive(false);
        _AvaType4[3].SetActive(false);

        _AvaType5[0].SetActive(false);
        _AvaType5[1].SetActive(false);
        _AvaType5[2].SetActive(false);
        _AvaType5[3].SetActive(false);

        _AvaType6[0].SetActive(false);
        _AvaType6[1].SetActive(false);
        _AvaType6[2].SetActive(false);
        _AvaType6[3].SetActive(false);

        _AvaType7[0].SetActive(false);
        _AvaType7[1].SetActive(false);
        _AvaType7[2].SetActive(false);
        _AvaType7[3].SetActive(false);

        _AvaType8[0].SetActive(false);
        _AvaType8[1].SetActive(false);
        _AvaType8[2].SetActive(false);
        _AvaType8[3].SetActive(false);

        _AvaType9[0].SetActive(false);
        _AvaType9[1].SetActive(false);
        _AvaType9[2].SetActive(false);
        _AvaType9[3].SetActive(false);

        // The keys are read again here because their saved values may have changed since Start.
        _AvaType[0] = PlayerPrefs.GetInt("GetAllAvatypeKey1");
        _AvaType[1] = PlayerPrefs.GetInt("GetAllAvatypeKey2");
        _AvaType[2] = PlayerPrefs.GetInt("GetAllAvatypeKey3");
        _AvaType[3] = PlayerPrefs.GetInt("GetAllAvatypeKey4");
        _AvaType[4] = PlayerPrefs.GetInt("GetAllAvatypeKey5");
        _AvaType[5] = PlayerPrefs.GetInt("GetAllAvatypeKey6");
        _AvaType[6] = PlayerPrefs.GetInt("GetAllAvatypeKey7");
        _AvaType[7] = PlayerPrefs.GetInt("GetAllAvatypeKey8");
        _AvaType[8] = PlayerPrefs.GetInt("GetAllAvatypeKey9");

        // Each call turns on at most one object; the earlier hiding step supplies the off state
        // for the rest.
        AllAvaType1();
        AllAvaType2();
        AllAvaType3();
        AllAvaType4();
        AllAvaType5();
        AllAvaType6();
        AllAvaType7();
        AllAvaType8();
        AllAvaType9();
    }

    /// <summary>
    /// Activates one object of the first group, chosen by _AvaType[0]. For example, a saved value
    /// of 2 under the key ending in 1 activates _AvaType1[2].
    /// </summary>
    private void AllAvaType1()
    {
        // A value outside 0 to 3 matches no case, so nothing in this group is activated.
        switch (_AvaType[0])
        {
            case 0:
                _AvaType1[0].SetActive(true);
                break;
            case 1:
                _AvaType1[1].SetActive(true);
                break;
            case 2:
                _AvaType1[2].SetActive(true);
                break;
            case 3:
                _AvaType1[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Same steps for group 2: _AvaType[1] picks the element of _AvaType2 to activate. Values other
    /// than 0 to 3 leave the group hidden.
    /// </summary>
    private void AllAvaType2()
    {
        switch (_AvaType[1])
        {
            case 0:
                _AvaType2[0].SetActive(true);
                break;

            case 1:
                _AvaType2[1].SetActive(true);
                break;

            case 2:
                _AvaType2[2].SetActive(true);
                break;

            case 3:
                _AvaType2[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Same steps for group 3. For example, a saved value of 3 under the key ending in 3 activates
    /// _AvaType3[3].
    /// </summary>
    private void AllAvaType3()
    {
        switch (_AvaType[2])
        {
            case 0:
                _AvaType3[0].SetActive(true);
                break;

            case 1:
                _AvaType3[1].SetActive(true);
                break;

            case 2:
                _AvaType3[2].SetActive(true);
                break;

            case 3:
                _AvaType3[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Group 4: _AvaType[3] picks the element of _AvaType4 to activate.
    /// </summary>
    private void AllAvaType4()
    {
        switch (_AvaType[3])
        {
            case 0:
                _AvaType4[0].SetActive(true);
                break;

            case 1:
                _AvaType4[1].SetActive(true);
                break;

            case 2:
                _AvaType4[2].SetActive(true);
                break;

            case 3:
                _AvaType4[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Group 5: _AvaType[4] picks the element of _AvaType5 to activate.
    /// </summary>
    private void AllAvaType5()
    {
        switch (_AvaType[4])
        {
            case 0:
                _AvaType5[0].SetActive(true);
                break;

            case 1:
                _AvaType5[1].SetActive(true);
                break;

            case 2:
                _AvaType5[2].SetActive(true);
                break;

            case 3:
                _AvaType5[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Group 6: _AvaType[5] picks the element of _AvaType6 to activate.
    /// </summary>
    private void AllAvaType6()
    {
        switch (_AvaType[5])
        {
            case 0:
                _AvaType6[0].SetActive(true);
                break;

            case 1:
                _AvaType6[1].SetActive(true);
                break;

            case 2:
                _AvaType6[2].SetActive(true);
                break;

            case 3:
                _AvaType6[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Group 7: _AvaType[6] picks the element of _AvaType7 to activate.
    /// </summary>
    private void AllAvaType7()
    {
        switch (_AvaType[6])
        {
            case 0:
                _AvaType7[0].SetActive(true);
                break;

            case 1:
                _AvaType7[1].SetActive(true);
                break;

            case 2:
                _AvaType7[2].SetActive(true);
                break;

            case 3:
                _AvaType7[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Group 8: _AvaType[7] picks the element of _AvaType8 to activate.
    /// </summary>
    private void AllAvaType8()
    {
        switch (_AvaType[7])
        {
            case 0:
                _AvaType8[0].SetActive(true);
                break;

            case 1:
                _AvaType8[1].SetActive(true);
                break;

            case 2:
                _AvaType8[2].SetActive(true);
                break;

            case 3:
                _AvaType8[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Group 9, the last slot: _AvaType[8], read from the key ending in 9, picks the element of
    /// _AvaType9 to activate.
    /// </summary>
    private void AllAvaType9()
    {
        // Matches the other groups, so a negative or large saved value activates nothing here.
        switch (_AvaType[8])
        {
            case 0:
                _AvaType9[0].SetActive(true);
                break;

            case 1:
                _AvaType9[1].SetActive(true);
                break;

            case 2:
                _AvaType9[2].SetActive(true);
                break;

            case 3:
                _AvaType9[3].SetActive(true);
                break;
        }
    }
}
