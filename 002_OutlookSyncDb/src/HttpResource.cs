namespace OutlookSyncDb
{
    /// <summary>
    /// Seiten und Texte des Fernstarts über HTTP (WebServer). "#table#" nimmt die Auswahlzeilen auf,
    /// "#synccmd#" die Beschreibung des gestarteten Befehls, {0} in ErrorPage den Statuscode
    /// (ErrorPage wird auch als Statusbeschreibung gesendet und bleibt deshalb einzeilig).
    /// </summary>
    internal static class HttpResource
    {
        public const string RemoteFormular =
            "<!DOCTYPE html>\r\n<html>\r\n<head><meta charset=\"utf-8\" /><title>OutlookSyncDb</title></head>\r\n<body>\r\n" +
            "<h1>OutlookSyncDb</h1>\r\n<form method=\"post\">\r\n\t<table>\r\n#table#\t</table>\r\n" +
            "\t<input type=\"submit\" value=\"Synchronisieren\" />\r\n</form>\r\n</body>\r\n</html>\r\n";

        public const string Feedback =
            "<!DOCTYPE html>\r\n<html>\r\n<head><meta charset=\"utf-8\" /><title>OutlookSyncDb</title></head>\r\n<body>\r\n" +
            "<h1>OutlookSyncDb</h1>\r\n<p>Gestartet: #synccmd#</p>\r\n<p><a href=\"?\">Zurück</a></p>\r\n</body>\r\n</html>\r\n";

        public const string NoProfile =
            "<!DOCTYPE html>\r\n<html>\r\n<head><meta charset=\"utf-8\" /><title>OutlookSyncDb</title></head>\r\n<body>\r\n" +
            "<h1>OutlookSyncDb</h1>\r\n<p>Es ist kein aktives Profil vorhanden.</p>\r\n</body>\r\n</html>\r\n";

        public const string ErrorPage = "<html><head><title>Error {0}</title></head><body><h1>Error {0}</h1></body></html>";

        public const string ErrorRequest = "Fehler bei der Bearbeitung einer Anfrage an den Webserver!";
    }
}
