/*
 * Holds string constants naming the background music track and the button sound effects.
 * DdWindow_Hint passes ButtonEffect6 to JSoundManager when a hint is requested.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using LeTai.TrueShadow;
using TMPro;
using DG.Tweening;
using Newtonsoft.Json.Linq;
namespace Zensator.DinoDungeonExplorer
{
    public class DdBase
    {
        public const string MainBGMSoundFileName = "Casual Game Music 16 - Halloween";

        /// <summary>
        /// Each ButtonEffect constant holds a sound clip name, and callers pick a sound by
        /// constant.
        /// </summary>
        public const string ButtonEffect1 = "ButtonClick1";
        public const string ButtonEffect2 = "Drop";
        public const string ButtonEffect3 = "ItemPurchase";
        public const string ButtonEffect4 = "Menu3C";
        public const string ButtonEffect5 = "Special5";
        public const string ButtonEffect6 = "Special4";
        public const string ButtonEffect7 = "Correct_Sound";
        public const string ButtonEffect8 = "BuzzError";
        public const string ButtonEffect9 = "";
    }
}
