// Stand-in for Syncfusion Essential JS 1 for Web Forms (no registry here serves it): the members
// that the site names, rendered as plain HTML with real postbacks.
using MiniExcelLibs;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.JavaScript.Web
{
    public class ButtonEventArgs : EventArgs { }
    public class GridEventArgs : EventArgs { }
    public class ListBoxEventArgs : EventArgs
    {
        public string Value { get; set; }
    }

    /// <summary>A checkbox per item; Value is the ticked values joined by commas.</summary>
    public class DropDownList : CheckBoxList
    {
        public string Value => string.Join(",", Items.Cast<ListItem>().Where(x => x.Selected).Select(x => x.Value));
    }

    public class Button : WebControl, IPostBackEventHandler
    {
        public string Text { get; set; }
        public event EventHandler<ButtonEventArgs> Click;

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"submit\" name=\"{0}\" value=\"{1}\" />", UniqueID, HttpUtility.HtmlAttributeEncode(Text));
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            Click?.Invoke(this, new ButtonEventArgs());
        }
    }

    /// <summary>Raises ValueSelect in each request that posts a selected value.</summary>
    public class ListBox : System.Web.UI.WebControls.ListBox
    {
        public event EventHandler<ListBoxEventArgs> ValueSelect;

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            base.LoadPostData(postDataKey, postCollection);
            return SelectedIndex >= 0;
        }

        protected override void RaisePostDataChangedEvent()
        {
            ValueSelect?.Invoke(this, new ListBoxEventArgs { Value = SelectedValue });
        }
    }

    /// <summary>The rows as a table, and an Excel export link that posts back to the grid.</summary>
    public class Grid : GridView
    {
        public event EventHandler<GridEventArgs> ServerExcelExporting;
        public Grid Model => this;

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.Write("<a href=\"{0}\">Excel</a>", Page.ClientScript.GetPostBackClientHyperlink(this, "excelExport"));
        }

        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == "excelExport") ServerExcelExporting?.Invoke(this, new GridEventArgs());
            else base.RaisePostBackEvent(eventArgument);
        }
    }

    public class WaitingPopup : WebControl { }

    public class Menu : BulletedList { }

    /// <summary>A header per TabItem, then each item's content.</summary>
    public class Tab : WebControl
    {
        public ControlCollection Items => Controls;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<ul>");
            foreach (TabItem item in Items)
            {
                writer.Write("<li><a href=\"#{0}\">{1}</a></li>", item.ClientID, HttpUtility.HtmlEncode(item.Text));
            }
            writer.Write("</ul>");
            RenderChildren(writer);
        }
    }

    public class TabItem : Panel, INamingContainer
    {
        public string Text { get; set; }
        public Control ContentSection => this;
    }
}

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel2013 }
}

namespace Syncfusion.EJ.Export
{
    /// <summary>Sends the data source as an .xlsx download, written by MiniExcel.</summary>
    public class ExcelExport
    {
        public void Export(Syncfusion.JavaScript.Web.Grid model, IEnumerable dataSource, string fileName, Syncfusion.XlsIO.ExcelVersion version, bool hiddenColumns, bool templateColumns, string theme)
        {
            var stream = new MemoryStream();
            MiniExcel.SaveAs(stream, dataSource ?? new object[0]);
            var response = model.Page.Response;
            response.Clear();
            response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            stream.WriteTo(response.OutputStream);
            response.End();
        }
    }
}
