/*
 * Shows a remote document according to its file extension: Office formats load in the page's web
 * view through an online Office viewer, PDFs open in the device browser, and anything else loads
 * through an online document viewer.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarsaLin.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfViewer : ContentPage
    {
        public PdfViewer(string url)
        {
            InitializeComponent();
            // The match is case-sensitive, so "report.PDF" gets ".PDF" and falls to the last
            // branch.
            string termino = System.IO.Path.GetExtension(url);
            if (termino == ".doc" || termino == ".docx" || termino == ".ppt" || termino == ".pptx" || termino == ".xls" || termino == ".xlsx")
            {
                // Escaping keeps the document URL's own query characters inside the src parameter.
                PdfwebView.Source = "https://view.officeapps.live.com/op/view.aspx?src=" + Uri.EscapeDataString(url);

            }
            else if(termino == ".pdf")
            {
                // The web view source stays unset for PDFs.
                AbrePDFAsync(url);
               
            }
            else
            {
                PdfwebView.Source = "https://docs.google.com/a/vendor.example/viewer?url=" + Uri.EscapeDataString(url);
            }
                   
        }
       
       

        private async Task AbrePDFAsync(string url)
        {

            await Xamarin.Essentials.Browser.OpenAsync(url);
        }

    }
}
