namespace WelreTro.Entity
{
    /// <summary>
    /// 过滤列表中的一项（网址）
    /// </summary>
    public class SexSentitiveDataObject
    {
        public string StrData { get; set; }
    }
}
