using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRIROREN;
using BRIROREN.Controls;
using BRIROREN.Data;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// The main window's error list (its grid) as the error-projector list's operations change it.
    /// </summary>
    public class ErrorListTests
    {
        [Fact]
        public void ErrorList_ProjectorWithTwoRows_LosesBothWhenItsErrorsAreRemoved()
        {
            // The data control as it stands before its start (which reads the installed data folder).
            FieldInfo instance = typeof(ClsBRIRORENDataControl).GetField("_myInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var data = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            instance.SetValue(null, data);
            try
            {
                using (var grid = new ErrorInfoDataGridView())
                {
                    grid.Columns.Add("CheckedTime", "CheckedTime");
                    // Each row carries its projector's index in Tag, as the grid's rows do.
                    foreach (string projIndex in new[] { "1", "1", "2" })
                    {
                        grid.Rows[grid.Rows.Add("2026/12/20 10:00")].Tag = projIndex;
                    }

                    grid.operationDataGrid(EnuListOperation.Remove, new ClsErrorProjectorInfo { ProjIndex = "1" });

                    Assert.Equal(new[] { "2" }, grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => (string)row.Tag));
                }
            }
            finally
            {
                if (instance.GetValue(null) == data)
                {
                    instance.SetValue(null, null);
                }
            }
        }
    }
}
