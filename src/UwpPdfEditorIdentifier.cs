/*
 * Tells whether the running package belongs to one particular package family by comparing the
 * current package's family name with a constant. The answer is cached after the first call.
 */
using Windows.ApplicationModel;

namespace OfficeSuite.ApplicationLauncher
{
    internal class UwpPdfEditorIdentifier
    {
        private const string PdfExtraPackageFamilyName = "MobiSystems.PDFExtra-EditViewFillSignConvertPDFs_8m57vzdwnbybp";
        private bool? isPdfExtraDetected;

        public bool Detect()
        {
            if (!isPdfExtraDetected.HasValue)
            {
                // Package.Current needs package identity, so this works only when the process runs
                // packaged.
                var packageFamilyName = Package.Current.Id.FamilyName;
                isPdfExtraDetected = packageFamilyName == PdfExtraPackageFamilyName;
            }

            return isPdfExtraDetected.Value;
        }
    }
}
