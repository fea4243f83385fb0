/*
 * Holds grade 3 quiz text in public string fields, alongside references to UI Text components, an
 * int array and a static handle to the component. The fields follow a numbered scheme: Grade3_Q01
 * to Grade3_Q60 hold question text, the Grade3_W and Grade3_B fields reuse the same two-digit
 * numbers, and each number has four Grade3_A fields suffixed _1 to _4. Unity serializes public
 * MonoBehaviour fields, so values saved with a scene or prefab replace the initializers written
 * here. Awake, the only method, publishes the component through Instance for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// Being a MonoBehaviour, it lives on a GameObject and is configured through the inspector;
    /// Unity creates it, so no constructor sets these fields.
    /// </summary>
    public class DdQuizInfoManager : MonoBehaviour

    {
        /// <summary>
        /// Set only in Awake, so it is null before any instance has awakened, and each later Awake
        /// overwrites it; with several instances in a scene, other code sees the last one awakened.
        /// </summary>
        public static DdQuizInfoManager Instance;
        /// <summary>
        /// Plain serialized ints that are 0 unless the inspector or other code sets them.
        /// </summary>
        public int Grade;
        public int QuizType;

        /// <summary>
        /// UI Text references wired in the inspector; an unassigned one stays null and setting its
        /// text then throws, so each must be linked on the component before use.
        /// </summary>
        public Text Quiestion;
        public Text Body_1;
        public Text Body_2;
        public Text Writer_2;
        public Text AnswerList_2;
        /// <summary>
        /// No length is set here; the array's size and contents come from the serialized component,
        /// so code indexing it should check Length first.
        /// </summary>
        public int[] Answer;

        /// <summary>
        /// Unity calls Awake once per component before any Start, so other components can read
        /// Instance from their Start, while reads from their own Awake depend on script execution
        /// order.
        /// </summary>
        public void Awake()
        {
            Instance = this;
        }
        #region //Q&W&B
        /// <summary>
        /// Each two-digit number from 01 to 60 recurs in the W, B and A groups below: 60 Q, 60 W
        /// and 60 B fields, plus 240 A fields at four per number.
        /// </summary>
        public string Grade3_Q01 = "이 시는 무엇을 표현한 것입니까?";
        public string Grade3_Q02 = "이 시에서 소나기 오는 소리를 무엇으로 표현했습니까?";
        public string Grade3_Q03 = "이 시에서 찾을 수 있는 감각적 표현은 무엇입니까?";
        public string Grade3_Q04 = "이 시에서 말하는 이는 무엇을 하고 있습니까?";
        public string Grade3_Q05 = "이 시에서 공이 튀는 소리를 표현한 것이 아닌 것은 무엇입니까?";
        public string Grade3_Q06 = "이 시에서 공이 내 맥박을 두들긴다고 표현한 까닭은 무엇입니까?";
        public string Grade3_Q07 = "이 시에서 말하는 이는 어떤 생각이나 느낌을 표현하고 있습니까?";
        /// <summary>
        /// The square brackets here, and in Grade3_Q59 and Grade3_Q60, are plain text; UI Text
        /// gives them no special meaning, unlike rich-text tags in angle brackets.
        /// </summary>
        public string Grade3_Q08 = "[바삭바삭 갈매기]에서 다음 감각적 표현은 무엇을 표현한 것입니까?";
        public string Grade3_Q09 = "이 이야기에서 말하는 인물은 누구입니까?";
        public string Grade3_Q10 = "이 이야기에서 갈매기는 어떤 음식을 좋아합니까?";
        public string Grade3_Q11 = "이 이야기에서 찾을 수 있는 감각적 표현이 아닌 것은 무엇입니까?";

        public string Grade3_Q12 = "이 이야기의 주인공은 누구입니까?";
        public string Grade3_Q13
            = "이 이야기에서 나타는 감각적 표현이 아닌 것은 무엇입니까?";

        public string Grade3_Q14 = "이 시에서 강아지 풀을 무엇으로 표현했습니까?";
        public string Grade3_Q15
            = "이 시에서 강아지 풀을 어떻게 부른다고 했습니까?";

        /// <summary>
        /// Same text as Grade3_Q01; the two are separate fields, so editing one leaves the other
        /// unchanged.
        /// </summary>
        public string Grade3_Q16 = "이 시는 무엇을 표현한 것입니까?";
        public string Grade3_Q17
            = "이 시에서 말하는 이는 누구와 함께 구름을 보았습니까?";

        public string Grade3_Q18
            = "이 시에서 말하는 이는 자신의 마음이 어디에 앉았다고 하였습니까?";

        public string Grade3_Q19
            = "이 시에서 말하는 이는 무엇을 한참 쳐다보았습니까?";

        public string Grade3_Q20
            = "이 시를 읽은 느낌으로 적당하지 않은 것은 무엇입니까?";


        public string Grade3_Q21
            = "이 시에서 말하는 이는 친구와 무엇을 함께 썼습니까?";

        public string Grade3_Q22
            = "이 시에서 말하는 이는 누구와 우산을 함께 썼습니까?";

        public string Grade3_Q23
            = "이 시에서 상상되는 날씨는 무엇입니까?";

        /// <summary>
        /// Identical to Grade3_Q20's text; as with the other repeats, each number keeps its own
        /// copy.
        /// </summary>
        public string Grade3_Q24
            = "이 시를 읽은 느낌으로 적당하지 않은 것은 무엇입니까?";

        public string Grade3_Q25
            = "이 시에 나타나는 인물은 몇 명입니까?";

        public string Grade3_Q26 = "이 시에서 나타나지 않는 인물은 누구입니까?";




        public string Grade3_Q27 = "이 시에서 반복되는 부분은 무엇입니까?";





        public string Grade3_Q28 = "이 시에서 베짱이는 무엇을 하고 있습니까?";



        public string Grade3_Q29 = "이 시에서 달팽이는 무엇을 하고 있습니까?";



        public string Grade3_Q30 = "이 시에 대해 이야기 나눈 것으로 적당하지 않은 것은 무엇입니까?";
        public string Grade3_Q31 = "이 이야기에서 부벨라는 어떤 인물입니까?";
        public string Grade3_Q32 = "부벨라를 무서워하지 않는 인물은 누구입니까?";
        public string Grade3_Q33 = "부벨라는 지렁이를 어디에서 찾았습니까?";
        public string Grade3_Q34 = "부벨라는 왜 눈물이 나올 것만 같았습니까?";
        public string Grade3_Q35 = "부벨라가 기뻐한 이유는 무엇입니까?";
        public string Grade3_Q36 = "부벨라에게 친절은 베푼 사람은 누구입니까?";
        public string Grade3_Q37 = "부벨라의 손이 간지러워지고 따뜻해진 이유로 가장 적당한 것은 무엇입니까?";
        public string Grade3_Q38 = "부벨라는 지렁이를 위해 무엇을 준비했습니까?";
        public string Grade3_Q39 = "부벨라의 선물을 받은 지렁이의 마음으로 가장 적당한 것은 무엇입니까?";
        public string Grade3_Q40 = "부벨라는 지렁이에게 무엇을 만들어 주었습니까?";
        public string Grade3_Q41 = "부벨라는 무엇으로 상자를 만들었습니까?";
        public string Grade3_Q42 = "부벨라의 선물을 받고 기뻐하는 지렁이가 할 말로 가장 적당한 것은 무엇입니까?";
        public string Grade3_Q43 = "부벨라의 말을 보았을 때 짐작할 수 있는 것은 무엇입니까?";
        /// <summary>
        /// Repeats Grade3_Q04's wording under a different number; the number, not the text, tells
        /// them apart.
        /// </summary>
        public string Grade3_Q44 = "이 시에서 말하는 이는 무엇을 하고 있습니까?";
        public string Grade3_Q45 = "이 시에서 말하는 이는 어떤 상황입니까?";
        public string Grade3_Q46 = "이 시에서 말하는 이는 헛발질 한 것을 무엇이라 표현했습니까?";
        public string Grade3_Q47 = "이 시에서 말하는 이는 어떤 상태입니까?";
        public string Grade3_Q48 = "이 시에서 말하는 이의 몸에 들어온 것은 무엇입니까?";
        public string Grade3_Q49 = "이 이야기에서 주인공은 초록색을 무엇이라 표현했습니까?";
        public string Grade3_Q50 = "이 이야기에서 주인공은 붉은색을 무엇이라 표현했습니까?";
        public string Grade3_Q51 = "이 이야기에서 주인공은 푸른색을 무엇이라 표현했습니까?";
        public string Grade3_Q52 = "이 이야기에서 주인공은 흰색을 무엇이라 표현했습니까?";

        public string Grade3_Q53
            = "이 시는 무엇을 대상으로 표현한 것입니까?";

        public string Grade3_Q54
            = "이 시는 천둥소리를 무엇에 빗대어 표현하였습니까?";

        public string Grade3_Q55
            = "이 시에서 옥수수가 터지는 소리는 무엇입니까?";

        public string Grade3_Q56
            = "이 시에서 팝콘이 되는 과정을 무엇에 빗대어 표현하였습니까?";

        public string Grade3_Q57
            = "이 이야기 속 주인공의 이름은 무엇입니까?";

        public string Grade3_Q58
            = "이 이야기 속에서 무툴라는 왜 일어났습니까?";
        /// <summary>
        /// The '#' inside this question, as in Grade3_Q60 and Grade3_B01, is an ordinary character
        /// to UI Text, which starts new lines at '\n' rather than '#'. It therefore appears on
        /// screen unless the string is transformed before display.
        /// </summary>
        public string Grade3_Q59
            = "이야기 [토끼의 재판] 중 토끼의 대사입니다.#실감나게 표현하려면 어떻게 해야합니까?";
        public string Grade3_Q60
            = "이야기 [토끼의 재판] 중 일부입니다.#나그네의 대사를 실감나게 표현하려면 어떻게 해야합니까?";
        /// <summary>
        /// Equal values come in runs tied to consecutive numbers, for example 01 to 03 share one
        /// value and 04 to 07 another, so a change meant for a whole run must be made in each
        /// field.
        /// </summary>
        public string Grade3_W01 = "오순택";
        public string Grade3_W02 = "오순택";
        public string Grade3_W03 = "오순택";
        public string Grade3_W04 = "신형건";
        public string Grade3_W05 = "신형건";
        public string Grade3_W06 = "신형건";
        public string Grade3_W07 = "신형건";
        public string Grade3_W08 = "";

        /// <summary>
        /// Numbers 09 to 11 form a third run, and any field whose initializer is empty can still
        /// receive text from the serialized component.
        /// </summary>
        public string Grade3_W09 = "전민걸";
        public string Grade3_W10 = "전민걸";
        public string Grade3_W11 = "전민걸";
        public string Grade3_W12 = "";

        public string Grade3_W13 = "";
        public string Grade3_W14 = "";
        public string Grade3_W15 = "";
        public string Grade3_W16 = "";

        public string Grade3_W17 = "";
        public string Grade3_W18 = "";
        public string Grade3_W19 = "";
        public string Grade3_W20 = "";
        public string Grade3_W21 = "";
        public string Grade3_W22 = "";
        public string Grade3_W23 = "";
        public string Grade3_W24 = "";
        public string Grade3_W25 = "";
        public string Grade3_W26 = "";
        public string Grade3_W27 = "";
        public string Grade3_W28 = "";
        public string Grade3_W29 = "";
        public string Grade3_W30 = "";
        public string Grade3_W31 = "";
        public string Grade3_W32 = "";
        public string Grade3_W33 = "";
        public string Grade3_W34 = "";
        public string Grade3_W35 = "";
        public string Grade3_W36 = "";
        public string Grade3_W37 = "";
        public string Grade3_W38 = "";
        public string Grade3_W39 = "";
        public string Grade3_W40 = "";
        public string Grade3_W41 = "";
        public string Grade3_W42 = "";
        public string Grade3_W43 = "";
        public string Grade3_W44 = "";
        public string Grade3_W45 = "";
        public string Grade3_W46 = "";
        public string Grade3_W47 = "";
        public string Grade3_W48 = "";
        public string Grade3_W49 = "";
        public string Grade3_W50 = "";
        public string Grade3_W51 = "";
        public string Grade3_W52 = "";
        public string Grade3_W53 = "";
        public string Grade3_W54 = "";
        public string Grade3_W55 = "";
        public string Grade3_W56 = "";
        public string Grade3_W57 = "";
        public string Grade3_W58 = "";
        public string Grade3_W59 = "";
        public string Grade3_W60 = "";

        /// <summary>
        /// Built from concatenated literals: '\n' ends each line, '\n\n' leaves one blank line, '#'
        /// appears between some lines, and '## ' separates the text from a trailing source note.
        /// </summary>
        public string Grade3_B01 =
            "소나기\n누가 잘 익은 콩을\n저렇게 쏟고 있나\n" +
            "\n또로록 마당 가득#" +
            "실로폰 소리 난다\n"
            + "소나기 그치고 나면#" +
            "하늘빛이 더 맑다" + "## "
            + "출처 '국어3-1가' 수록";

        /// <summary>
        /// From here the initializers are empty, yet at runtime each field holds whatever the scene
        /// or prefab saved, because Unity's deserialization replaces initializer values.
        /// </summary>
        public string Grade3_B02 = "";

        public string Grade3_B03 = "";

        public string Grade3_B04 = "";
        public string Grade3_B05 = "";
        public string Grade3_B06 = "";
        public string Grade3_B07 = "";
        public string Grade3_B08 = "";
        public string Grade3_B09 = "";
        public string Grade3_B10 = "";
        public string Grade3_B11 = "";
        public string Grade3_B12 = "";
        public string Grade3_B13 = "";
        public string Grade3_B14 = "";
        public string Grade3_B15 = "";
        public string Grade3_B16 = "";
        public string Grade3_B17 = "";
        public string Grade3_B18 = "";
        public string Grade3_B19 = "";
        public string Grade3_B20 = "";
        public string Grade3_B21 = "";
        public string Grade3_B22 = "";
        public string Grade3_B23 = "";
        public string Grade3_B24 = "";
        public string Grade3_B25 = "";

        public string Grade3_B26 = "";
        public string Grade3_B27 = "";
        public string Grade3_B28 = "";
        public string Grade3_B29 = "";
        public string Grade3_B30 = "";


        /// <summary>
        /// The B group also runs to 60, one field per number, matching the Q and W groups.
        /// </summary>
        public string Grade3_B31 = "";
        public string Grade3_B32 = "";
        public string Grade3_B33 = "";
        public string Grade3_B34 = "";
        public string Grade3_B35 = "";
        public string Grade3_B36 = "";
        public string Grade3_B37 = "";
        public string Grade3_B38 = "";
        public string Grade3_B39 = "";
        public string Grade3_B40 = "";
        public string Grade3_B41 = "";
        public string Grade3_B42 = "";
        public string Grade3_B43 = "";

        public string Grade3_B44 = "";
        public string Grade3_B45 = "";
        public string Grade3_B46 = "";
        public string Grade3_B47 = "";
        public string Grade3_B48 = "";
        public string Grade3_B49 = "";
        public string Grade3_B50 = "";
        public string Grade3_B51 = "";
        public string Grade3_B52 = "";
        public string Grade3_B53 = "";
        public string Grade3_B54 = "";
        public string Grade3_B55 = "";
        public string Grade3_B56 = "";
        public string Grade3_B57 = "";
        public string Grade3_B58 = "";
        public string Grade3_B59 = "";
        public string Grade3_B60 = "";

        #endregion

        #region Answers
        /// <summary>
        /// Four option fields per question number, _1 to _4, the same count as the View1 to View4
        /// columns of DdDataInfo_Quest; 60 numbers times four gives 240 fields.
        /// </summary>
        public string Grade3_A01_1 = "";
        public string Grade3_A01_2 = "";
        public string Grade3_A01_3 = "";
        public string Grade3_A01_4 = "";

        public string Grade3_A02_1 = "";
        public string Grade3_A02_2 = "";
        public string Grade3_A02_3 = "";
        public string Grade3_A02_4 = "";

        public string Grade3_A03_1 = "";
        public string Grade3_A03_2 = "";
        public string Grade3_A03_3 = "";
        public string Grade3_A03_4 = "";

        public string Grade3_A04_1 = "";
        public string Grade3_A04_2 = "";
        public string Grade3_A04_3 = "";
        public string Grade3_A04_4 = "";

        public string Grade3_A05_1 = "";
        public string Grade3_A05_2 = "";
        public string Grade3_A05_3 = "";
        public string Grade3_A05_4 = "";

        public string Grade3_A06_1 = "";
        public string Grade3_A06_2 = "";
        public string Grade3_A06_3 = "";
        public string Grade3_A06_4 = "";

        public string Grade3_A07_1 = "";
        public string Grade3_A07_2 = "";
        public string Grade3_A07_3 = "";
        public string Grade3_A07_4 = "";

        public string Grade3_A08_1 = "";
        public string Grade3_A08_2 = "";
        public string Grade3_A08_3 = "";
        public string Grade3_A08_4 = "";

        public string Grade3_A09_1 = "";
        public string Grade3_A09_2 = "";
        public string Grade3_A09_3 = "";
        public string Grade3_A09_4 = "";

        public string Grade3_A10_1 = "";
        public string Grade3_A10_2 = "";
        public string Grade3_A10_3 = "";
        public string Grade3_A10_4 = "";

        public string Grade3_A11_1 = "";
        public string Grade3_A11_2 = "";
        public string Grade3_A11_3 = "";
        public string Grade3_A11_4 = "";

        public string Grade3_A12_1 = "";
        public string Grade3_A12_2 = "";
        public string Grade3_A12_3 = "";
        public string Grade3_A12_4 = "";

        public string Grade3_A13_1 = "";
        public string Grade3_A13_2 = "";
        public string Grade3_A13_3 = "";
        public string Grade3_A13_4 = "";

        public string Grade3_A14_1 = "";
        public string Grade3_A14_2 = "";
        public string Grade3_A14_3 = "";
        public string Grade3_A14_4 = "";



        public string Grade3_A15_1 = "";
        public string Grade3_A15_2 = "";
        public string Grade3_A15_3 = "";
        public string Grade3_A15_4 = "";



        public string Grade3_A16_1 = "";
        public string Grade3_A16_2 = "";
        public string Grade3_A16_3 = "";
        public string Grade3_A16_4 = "";



        public string Grade3_A17_1 = "";
        public string Grade3_A17_2 = "";
        public string Grade3_A17_3 = "";
        public string Grade3_A17_4 = "";



        public string Grade3_A18_1 = "";
        public string Grade3_A18_2 = "";
        public string Grade3_A18_3 = "";
        public string Grade3_A18_4 = "";



        public string Grade3_A19_1 = "";
        public string Grade3_A19_2 = "";
        public string Grade3_A19_3 = "";
        public string Grade3_A19_4 = "";



        public string Grade3_A20_1 = "";
        public string Grade3_A20_2 = "";
        public string Grade3_A20_3 = "";
        public string Grade3_A20_4 = "";

        /// <summary>
        /// Every group from A01 through A60 has all four suffixes, so looping over numbers 01 to 60
        /// and suffixes 1 to 4 finds no gaps.
        /// </summary>
        public string Grade3_A21_1 = "";
        public string Grade3_A21_2 = "";
        public string Grade3_A21_3 = "";
        public string Grade3_A21_4 = "";


        public string Grade3_A22_1 = "";
        public string Grade3_A22_2 = "";
        public string Grade3_A22_3 = "";
        public string Grade3_A22_4 = "";


        public string Grade3_A23_1 = "";
        public string Grade3_A23_2 = "";
        public string Grade3_A23_3 = "";
        public string Grade3_A23_4 = "";

        public string Grade3_A24_1 = "";
        public string Grade3_A24_2 = "";
        public string Grade3_A24_3 = "";
        public string Grade3_A24_4 = "";



        public string Grade3_A25_1 = "";
        public string Grade3_A25_2 = "";
        public string Grade3_A25_3 = "";
        public string Grade3_A25_4 = "";

        public string Grade3_A26_1 = "";
        public string Grade3_A26_2 = "";
        public string Grade3_A26_3 = "";
        public string Grade3_A26_4 = "";


        public string Grade3_A27_1 = "";
        public string Grade3_A27_2 = "";
        public string Grade3_A27_3 = "";
        public string Grade3_A27_4 = "";



        public string Grade3_A28_1 = "";
        public string Grade3_A28_2 = "";
        public string Grade3_A28_3 = "";
        public string Grade3_A28_4 = "";

        public string Grade3_A29_1 = "";
        public string Grade3_A29_2 = "";
        public string Grade3_A29_3 = "";
        public string Grade3_A29_4 = "";



        public string Grade3_A30_1 = "";
        public string Grade3_A30_2 = "";
        public string Grade3_A30_3 = "";
        public string Grade3_A30_4 = "";



        public string Grade3_A31_1 = "";
        public string Grade3_A31_2 = "";
        public string Grade3_A31_3 = "";
        public string Grade3_A31_4 = "";

        public string Grade3_A32_1 = "";
        public string Grade3_A32_2 = "";
        public string Grade3_A32_3 = "";
        public string Grade3_A32_4 = "";


        public string Grade3_A33_1 = "";
        public string Grade3_A33_2 = "";
        public string Grade3_A33_3 = "";
        public string Grade3_A33_4 = "";

        public string Grade3_A34_1 = "";
        public string Grade3_A34_2 = "";
        public string Grade3_A34_3 = "";
        public string Grade3_A34_4 = "";

        public string Grade3_A35_1 = "";
        public string Grade3_A35_2 = "";
        public string Grade3_A35_3 = "";
        public string Grade3_A35_4 = "";

        public string Grade3_A36_1 = "";
        public string Grade3_A36_2 = "";
        public string Grade3_A36_3 = "";
        public string Grade3_A36_4 = "";

        public string Grade3_A37_1 = "";
        public string Grade3_A37_2 = "";
        public string Grade3_A37_3 = "";
        public string Grade3_A37_4 = "";

        public string Grade3_A38_1 = "";
        public string Grade3_A38_2 = "";
        public string Grade3_A38_3 = "";
        public string Grade3_A38_4 = "";



        /// <summary>
        /// Renaming any of these fields drops its saved value in existing scenes and prefabs, since
        /// Unity matches serialized data by field name.
        /// </summary>
        public string Grade3_A39_1 = "";
        public string Grade3_A39_2 = "";
        public string Grade3_A39_3 = "";
        public string Grade3_A39_4 = "";



        public string Grade3_A40_1 = "";
        public string Grade3_A40_2 = "";
        public string Grade3_A40_3 = "";
        public string Grade3_A40_4 = "";



        public string Grade3_A41_1 = "";
        public string Grade3_A41_2 = "";
        public string Grade3_A41_3 = "";
        public string Grade3_A41_4 = "";



        public string Grade3_A42_1 = "";
        public string Grade3_A42_2 = "";
        public string Grade3_A42_3 = "";
        public string Grade3_A42_4 = "";



        public string Grade3_A43_1 = "";
        public string Grade3_A43_2 = "";
        public string Grade3_A43_3 = "";
        public string Grade3_A43_4 = "";



        public string Grade3_A44_1 = "";
        public string Grade3_A44_2 = "";
        public string Grade3_A44_3 = "";
        public string Grade3_A44_4 = "";

        public string Grade3_A45_1 = "";
        public string Grade3_A45_2 = "";
        public string Grade3_A45_3 = "";
        public string Grade3_A45_4 = "";
        public string Grade3_A46_1 = "";
        public string Grade3_A46_2 = "";
        public string Grade3_A46_3 = "";
        public string Grade3_A46_4 = "";
        public string Grade3_A47_1 = "";
        public string Grade3_A47_2 = "";
        public string Grade3_A47_3 = "";
        public string Grade3_A47_4 = "";
        public string Grade3_A48_1 = "";
        public string Grade3_A48_2 = "";
        public string Grade3_A48_3 = "";
        public string Grade3_A48_4 = "";

        public string Grade3_A49_1 = "";
        public string Grade3_A49_2 = "";
        public string Grade3_A49_3 = "";
        public string Grade3_A49_4 = "";

        public string Grade3_A50_1 = "";
        public string Grade3_A50_2 = "";
        public string Grade3_A50_3 = "";
        public string Grade3_A50_4 = "";

        public string Grade3_A51_1 = "";
        public string Grade3_A51_2 = "";
        public string Grade3_A51_3 = "";
        public string Grade3_A51_4 = "";

        public string Grade3_A52_1 = "";
        public string Grade3_A52_2 = "";
        public string Grade3_A52_3 = "";
        public string Grade3_A52_4 = "";

        public string Grade3_A53_1 = "";
        public string Grade3_A53_2 = "";
        public string Grade3_A53_3 = "";
        public string Grade3_A53_4 = "";

        public string Grade3_A54_1 = "";
        public string Grade3_A54_2 = "";
        public string Grade3_A54_3 = "";
        public string Grade3_A54_4 = "";

        public string Grade3_A55_1 = "";
        public string Grade3_A55_2 = "";
        public string Grade3_A55_3 = "";
        public string Grade3_A55_4 = "";

        public string Grade3_A56_1 = "";
        public string Grade3_A56_2 = "";
        public string Grade3_A56_3 = "";
        public string Grade3_A56_4 = "";

        public string Grade3_A57_1 = "";
        public string Grade3_A57_2 = "";
        public string Grade3_A57_3 = "";
        public string Grade3_A57_4 = "";

        public string Grade3_A58_1 = "";
        public string Grade3_A58_2 = "";
        public string Grade3_A58_3 = "";
        public string Grade3_A58_4 = "";

        public string Grade3_A59_1 = "";
        public string Grade3_A59_2 = "";
        public string Grade3_A59_3 = "";
        public string Grade3_A59_4 = "";

        /// <summary>
        /// Last option group: number 60 closes the range shared with Grade3_Q60, Grade3_W60 and
        /// Grade3_B60, so adding a question 61 means adding fields in all four groups to keep the
        /// scheme.
        /// </summary>
        public string Grade3_A60_1 = "";
        public string Grade3_A60_2 = "";
        public string Grade3_A60_3 = "";
        public string Grade3_A60_4 = "";
        #endregion
    }
}
