/*
 * Maps a fitness score to one of four rank codes and their Chinese names; GetRankStr narrows its
 * double to float and reuses GetRank, so both share the same thresholds.
 */
namespace AlneLio.Commons.Utils
{
    public static class Util
    {
        /// <summary>
        /// 按国家学生体质健康标准划分等级：1 优秀（90分及以上），2 良好（80分及以上），3 及格（60分及以上），4 不及格
        /// </summary>
        public static int GetRank(float score)
        {
            // The checks run from the highest threshold down, so 89.5 fails this test and returns
            // 2 at the next.
            if (score >= 90) return 1;
            if (score >= 80) return 2;
            if (score >= 60) return 3;
            return 4;
        }

        /// <summary>
        /// 等级名称
        /// </summary>
        public static string GetRankStr(double score)
        {
            return GetRank((float)score) switch
            {
                1 => "优秀",
                2 => "良好",
                3 => "及格",
                _ => "不及格"
            };
        }
    }
}
