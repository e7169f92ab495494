namespace GeologyVisual3D.Template
{
    /// <summary>
    /// Guid生成
    /// </summary>
    public class GuidCreator
    {
        /// <summary>
        /// guid连接符
        /// </summary>
        protected static string strLink = "##";
        /// <summary>
        /// guid连接
        /// </summary>
        /// <param name="strGuid"></param>
        /// <param name="setType"></param>
        /// <returns></returns>
        public static string createGuid(string strGuid,StyleType setType)
        {
            // Returns an empty string for an empty GUID, so the caller cannot form a key.
            if (string.IsNullOrEmpty(strGuid))
                return "";
            // For example, GUID "abc" and a type with value 5 give "abc##5".
            return strGuid + GuidCreator.strLink + (int)setType;
        }
    }
}
