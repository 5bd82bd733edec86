/*
 * Shows a single-selection WinForms open dialog and returns the chosen path, or null unless the
 * user presses OK.
 */
using Newtonsoft.Json;

using System;
using System.Windows.Forms;

namespace PlayerLogGraph.Utili
{
    public static class Utili
    {
        public static String DisplayOpenFileDialog(String extension="json")
        {
            var filter = String.Empty;
            // Only "json" gets a filter; any other extension leaves it empty.
            switch (extension.ToLower())
            {
                case "json": filter = "Json files (.json)|*.json"; break;
            }

            var dlg = new OpenFileDialog();
            dlg.Filter = filter;
            dlg.Multiselect = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.FileName;
            }

            return null;
        }

    }
}
