using FlexFramework.Excel;
using Newtonsoft.Json;

namespace Zensator.DinoDungeonExplorer
{
    [System.Serializable]
    [Table(0)] // Table을 구분해주기 위한 attribute 각 interface에 table번호를 같이 넣어주자
    public abstract class DdDataInfo : JDataInfo
    {
        /// <summary>
        /// Every table row is keyed by the integer in its first column.
        /// </summary>
        [Column(0)] // column은 xlsx에서 0부터 시작
        public int Key;

        /// <summary>
        /// Subclasses override this; otherwise it reports Unknown.
        /// </summary>
        public virtual eDataInfoType DataInfoType => eDataInfoType.Unknown;
    }
}
