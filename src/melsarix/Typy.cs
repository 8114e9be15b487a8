namespace lanneNia.melsarix
{
    public enum SrodowiskoKSeF { Demo, Test, Prod }

    /// <summary>
    /// Foldery faktur XML profilu; _ to sam folder profilu.
    /// </summary>
    public enum FolderXML { _, OUTBOX, SENT, RECEIVED }

    /// <summary>
    /// StringWriter, który deklaruje UTF-8 w nagłówku XML.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
    }
}
