/*
 * Saves an uploaded file under UpLoadFiles. For .doc or .docx uploads, it also uses Word through
 * COM interop to write a filtered HTML copy under GenerationFiles and shows a link to it. Uploads
 * of 4194304 bytes or more are refused with a browser alert, and each saved upload ends with a
 * success alert.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Office.Interop.Word;
using System.Reflection;
public class _Default : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.FileUpload FileUpload1;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.HyperLink HyperLink1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        HttpPostedFile file = FileUpload1.PostedFile;
        if (file.FileName == "")
        {
            return;
        }
        // 4194304 is 4 × 1024 × 1024, so a file of exactly 4 MB is also refused.
        if (file.ContentLength >= 4194304)
        {
            ScriptManager.RegisterClientScriptBlock(btnSubmit, btnSubmit.GetType(), null, "<script>alert('上传失败，文件不能大于4M！')</script>", false);
            return;
        }
        // Path.GetFileName drops any directory part sent by the client, and the leading backslash
        // serves as the separator in later joins.
        string FileName = "\\" + Path.GetFileName(file.FileName);
        // Takes the text after the last dot and lowercases it, so "Report.DOCX" gives "docx"; a
        // name with no dot yields the whole name.
        string FileType = file.FileName.Substring(file.FileName.LastIndexOf(".") + 1).ToLower();
        string savePath = Server.MapPath("UpLoadFiles") + "\\" + FileName;
        file.SaveAs(savePath);
        if (FileType == "doc" || FileType == "docx")
        {
            object FilePath = Server.MapPath("UpLoadFiles\\" + FileName);
            object ReadOnly = true;
            object IsVisible = false;
            object NewTemplate = false;
            object AutomationSecurity = true;
            object OpenAndRepair = false;
            object FileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatFilteredHTML;
            // Missing.Value leaves each optional interop parameter at its default.
            object Nothing = System.Reflection.Missing.Value;
            // For "\a.docx", this gives GenerationFiles\a.html.
            object targetPath = Server.MapPath("GenerationFiles\\" + Path.ChangeExtension(FileName, "html"));
            object SaveChanges = false;
            Microsoft.Office.Interop.Word.Application app = new Microsoft.Office.Interop.Word.Application();
            try
            {
                Microsoft.Office.Interop.Word.Document doc = app.Documents.Open(ref FilePath, ref NewTemplate, ref ReadOnly, ref IsVisible, ref Nothing, ref Nothing, ref AutomationSecurity,
ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref OpenAndRepair, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                doc.SaveAs(ref targetPath, ref FileFormat, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
            }
            finally
            {
                // Quitting in finally ends the Word instance even when Open or SaveAs throws;
                // SaveChanges false discards edits.
                app.Quit(ref SaveChanges, ref Nothing, ref Nothing);
            }
            HyperLink1.Visible = true;
            // For "\a.docx", this gives "GenerationFiles\a.html".
            HyperLink1.NavigateUrl = "GenerationFiles" + Path.ChangeExtension(FileName, "html");
            HyperLink1.Text = HyperLink1.NavigateUrl;
        }
        ScriptManager.RegisterClientScriptBlock(btnSubmit, btnSubmit.GetType(), null, "<script>alert('上传附件成功')</script>", false);
    }
}
