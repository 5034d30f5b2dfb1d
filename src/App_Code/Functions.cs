/*
 * Holds two static helpers: a same-host check of a referer against the current request, and an
 * insert of one hover row through the provider and connection string named "Tracking".
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Web;

public class Functions
{
    public static bool isAjaxSecured(string referer)
    {
        Uri uri;
        // A relative, empty or malformed referer fails TryCreate, so the check returns false.
        return Uri.TryCreate(referer, UriKind.Absolute, out uri) && uri.Host == HttpContext.Current.Request.Url.Host;
    }

    public static void TrackObjectHover(int visitid, int pageid, int objid)
    {
        ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["Tracking"];
        // The using block closes the connection even if the insert throws.
        using (DbConnection con = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection())
        {
            con.ConnectionString = cs.ConnectionString;
            con.Open();
            DbCommand cmd = con.CreateCommand();
            cmd.CommandText = "INSERT INTO ObjectHovers (VisitID, PageID, ObjectID) VALUES (" + visitid + ", " + pageid + ", " + objid + ")";
            cmd.ExecuteNonQuery();
        }
    }
}
