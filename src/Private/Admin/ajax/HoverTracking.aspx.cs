/*
 * Records a hover over an object on a page during a visit and writes the result into divResult,
 * which is the response body. Page_Load first checks the referrer with Functions.isAjaxSecured. It
 * then parses three query-string ids and calls Functions.TrackObjectHover only when all three are
 * positive. Every failure path writes "Error".
 */
using System;

public class ajax_HoverTracking : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl divResult;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // When the referrer check fails, the request ends with a message and nothing is
            // tracked.
            bool isValidUser = Functions.isAjaxSecured(Request.ServerVariables["HTTP_REFERER"]);
            if (isValidUser == false)
            {
                divResult.InnerHtml = "Error! This page cannot be called directly!";
                return;
            }
            try
            {
                int objid = 0;
                int pageid = 0;
                int visitid = 0;
                int iout;
                // A missing or non-numeric value leaves the id at 0, and the TryParse guard keeps
                // Convert.ToInt32 from throwing on such input.
                if (int.TryParse(Request.QueryString["objid"], out iout))
                {
                    objid = Convert.ToInt32(Request.QueryString["objid"]);
                }
                if (int.TryParse(Request.QueryString["pageid"], out iout))
                {
                    pageid = Convert.ToInt32(Request.QueryString["pageid"]);
                }
                if (int.TryParse(Request.QueryString["visitid"], out iout))
                {
                    visitid = Convert.ToInt32(Request.QueryString["visitid"]);
                }
                // For example, objid=5&pageid=0&visitid=9 gives "Error" without calling the
                // tracker.
                if (objid > 0 && pageid > 0 && visitid > 0)
                {
                    try
                    {
                        Functions.TrackObjectHover(visitid, pageid, objid);
                        // Echoing objid tells the caller which hover was recorded.
                        divResult.InnerHtml = objid.ToString();
                    }
                    catch (Exception)
                    {
                        divResult.InnerHtml = "Error";
                    }
                }
                else
                {
                    divResult.InnerHtml = "Error";
                }
            }
            catch (Exception)
            {
                divResult.InnerHtml = "Error";
            }
        }
    }
