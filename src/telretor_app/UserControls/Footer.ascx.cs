/*
 * Handles the footer control's load event, which does no work.
 */
using System;
using System.Web.UI;


public partial class Footer : UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
