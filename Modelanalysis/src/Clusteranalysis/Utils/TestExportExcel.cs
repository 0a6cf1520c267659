/*
 * Fills a hidden Excel workbook with clustering data through COM interop. The constructor starts
 * Excel, adds one workbook and keeps its active sheet in oSheet. Every export method writes into
 * oSheet, and some first point oSheet at another sheet, so the order of calls decides which sheet
 * later writes land on. exportRawData and exportArray write to the current sheet, exportMatrix
 * switches to the second sheet, and exportResultSet, exportForDendrogramm and
 * exportZwischenschritt each add a new sheet. makeVisible finally hands the window to the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace Modelanalysis.Clusteranalysis.Utils
{
    class TestExportExcel
    {
        /// <summary>
        /// Created once in the constructor; if that fails all three fields stay null, and each
        /// export's catch reports the resulting exception, while makeVisible, which has no try,
        /// lets it propagate.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application oXL;
        private _Workbook oWB;
        /// <summary>
        /// Shared write target: whichever sheet the most recent switching export chose.
        /// </summary>
        private _Worksheet oSheet;

        public TestExportExcel()
        {
            try
            {
                oXL = new ApplicationClass();
                // Excel stays hidden while cells are filled, until makeVisible shows it.
                oXL.Visible = false;
                // Type.Missing for the template argument adds a default blank workbook.
                oWB = oXL.Workbooks.Add(Type.Missing);
                oSheet = (_Worksheet)oWB.ActiveSheet;
            }
            catch (Exception ev)
            {
                string er = "KonstruktorError: ";
                er += ev.Message;
                er += " Line: ";
                // Source holds the name of the component that raised the exception, despite the
                // label.
                er += ev.Source;
                MessageBox.Show(er, "Error");
            }
        }

        /// <summary>
        /// exports a matrix of rawdata to excel
        /// </summary>
        /// <param name="colHeader">Header of columns of the matrix (purchaser)</param>
        /// <param name="rowHeader">Header of rows of the matrix (rown)</param>
        /// <param name="values">Matrix with raw data</param>
        public void exportRawData(string[] colHeader, RemoteObjects.ObjectTree.Model.IObjectOccurrence[] rowHeader, int[,] values)
        {
            try
            {
                // Renames whatever sheet is current, which right after construction is the
                // workbook's active sheet.
                oSheet.Name = "Rohdatenmatrix";
                for (int i = 0; i < colHeader.Length; i++)
                {
                    if (colHeader[i] != null)
                    {
                        // Column headers go in row 2 from column B (colHeader[0] lands in B2),
                        // leaving row 1 and A2 empty; a null entry leaves its cell blank but keeps
                        // the later positions.
                        oSheet.Cells[2, i + 2] = colHeader[i];
                    }
                }
                for (int i = 0; i < rowHeader.Length; i++)
                {
                    if (rowHeader[i] != null)
                    {
                        String re = rowHeader[i].ToString();
                        // Row headers fill column A from row 3, so rowHeader[i] lines up with
                        // values row i.
                        oSheet.Cells[i+3,1] = re;
                    }
                }
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    for (int j = 0; j < values.GetLength(1); j++)
                    {
                        // values[i, j] goes to row i+3, column j+2, e.g. values[0, 0] in B3;
                        // header lengths are not checked against the matrix size.
                        oSheet.Cells[i + 3, j + 2] = values[i, j];
                    }
                }

            }
            catch (Exception e)
            {
                string er = "MethodenError: ";
                er += e.Message;
                er += " Line: ";
                er += e.Source;
                MessageBox.Show(er, "Error");
            }
        }

        /// <summary>
        /// exports an array of objects to the given column.
        /// </summary>
        /// <param name="arr">Array of objects</param>
        /// <param name="column">column of spread sheet</param>
        public void exportArray(Object[] arr, int column)
        {
            try
            {
                // Writes from row 1 down in the given column of the current sheet, into cells that
                // an earlier export there may already hold.
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != null)
                    {
                        String re = arr[i].ToString();
                        oSheet.Cells[i + 1, column] = re;
                    }
                }

            }
            catch (Exception e)
            {
                string er = "MethodenError: ";
                er += e.Message;
                er += " Line: ";
                er += e.Source;
                MessageBox.Show(er, "Error");
            }
        }

        /// <summary>
        /// exports a matrix to excel
        /// </summary>
        /// <param name="clusterObjects">rows and columns of the Matrix</param>
        /// <param name="values">matrixinfo</param>
        public void exportMatrix(RemoteObjects.ObjectTree.Model.IObjectOccurrence[] clusterObjects, double[,] values)
        {
            try
            {
                // Sheets is 1-based, so this selects the workbook's second sheet; with fewer
                // sheets the lookup throws and only the message box follows.
                oSheet = (_Worksheet)oWB.Sheets[2];  
                oSheet.Name = "Ähnlichkeitsmatrix";
                for (int i = 0; i < clusterObjects.Length; i++)
                {
                    if (clusterObjects[i] != null)
                    {
                        String re = clusterObjects[i].ToString();
                        oSheet.Cells[2, i + 2] = re;
                    }
                }
                // The same objects label rows and columns, giving the square layout of
                // exportRawData, with B2 as the first column header and A3 as the first row
                // header.
                for (int i = 0; i < clusterObjects.Length; i++)
                {
                    if (clusterObjects[i] != null)
                    {
                        String re = clusterObjects[i].ToString();
                        oSheet.Cells[i + 3, 1] = re;
                    }
                }
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    for (int j = 0; j < values.GetLength(1); j++)
                    {
                        oSheet.Cells[i + 3, j + 2] = values[i, j];
                    }
                }

            }
            catch (Exception e)
            {
                string er = "MethodenError: ";
                er += e.Message;
                er += " Line: ";
                er += e.Source;
                MessageBox.Show(er, "Error");
            }
        }

        /// <summary>
        /// exports Result out of Cluster Algorithmen into Excel
        /// </summary>
        /// <param name="matrix">Matrix with the results</param>
        /// <param name="objects">Name of Elements</param>
        public void exportResultSet(double[,] matrix, RemoteObjects.ObjectTree.Model.IObjectOccurrence[] objects)
        {
            try
            {
                // Adding a sheet makes it the active one, and oSheet is retargeted to it for this
                // and any later writes.
                oSheet = (_Worksheet)oWB.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                oSheet.Name = "Zuordnungsübersicht";
                oSheet.Cells[1, 1] = "Schritt";
                oSheet.Cells[1, 2] = "Cluster 1";
                oSheet.Cells[1, 3] = "Cluster 2";
                oSheet.Cells[1, 4] = "Ähnlichkeit";
                // Each matrix row is one step: columns 1 and 2 hold indexes into objects and are
                // written as names, all other columns as numbers. Row {1, 0, 4, 0.75} gives A2=1,
                // B2=objects[0], C2=objects[4], D2=0.75.
                for (int i = 0; i < matrix.GetLength(0); i++)
                {
                    for (int j = 0; j < matrix.GetLength(1); j++)
                    {
                        if (j == 1 || j == 2)
                        {
                            // Convert.ToInt32 rounds the double to the nearest integer; an index
                            // outside objects throws and ends the export with rows written so far
                            // left in place.
                            Int32 I = Convert.ToInt32(matrix[i, j]);
                            String name = objects[I].ToString();
                            oSheet.Cells[i + 2, j + 1] = name;
                        }
                        else
                        {
                            oSheet.Cells[i + 2, j + 1] = matrix[i, j];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                String er = "MethodenError: ";
                er += e.Message;
                er += " Line: ";
                er += e.Source;
                MessageBox.Show(er, "Error");
            }
        }

        /// <summary>
        /// exports a list of information for sci net Dendrogramm
        /// </summary>
        /// <param name="array">array of information</param>
        public void exportForDendrogramm(String[] array)
        {
            try
            {
                oSheet = (_Worksheet)oWB.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                oSheet.Name = "Dendrogramm Legende";
                oSheet.Cells[1, 1] = "Key";
                oSheet.Cells[1, 2] = "Name";
                for (int i = 0; i < array.Length; i++)
                {
                    // Keys are 1-based and start below the header row, so array[0] appears in row
                    // 2 with key 1.
                    oSheet.Cells[i + 2, 1] = i + 1;
                    oSheet.Cells[i + 2, 2] = array[i];
                }
            }
            catch (Exception e)
            {
                String er = "MethodenError: ";
                er += e.Message;
                er += " Line: ";
                er += e.Source;
                MessageBox.Show(er, "Error");
            }
        }

        /// <summary>
        /// makes the excel application visible
        /// </summary>
        public void makeVisible()
        { 
            oXL.Visible = true;
            // UserControl keeps Excel open under the user's control once it is visible.
            oXL.UserControl = true;
        }
        /// <summary>
        /// exports the matrix of every step
        /// </summary>
        /// <param name="clusterObjects">elements</param>
        /// <param name="list">a list of 2 dimensional arrays</param>
        public void exportZwischenschritt(RemoteObjects.ObjectTree.Model.IObjectOccurrence[] clusterObjects, List<double[,]> list)
        {
            try
            {
                oSheet = (_Worksheet)oWB.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                oSheet.Name = "Zwischenschritte";
                // a is the first data row of the current block; each block puts its step title in
                // row a-2 and the column headers in row a-1.
                Int32 a = 3;
                Int32 counter = 1;
                // Steps are numbered from 1 in list order.
                foreach (double[,] values in list)
                {
                    oSheet.Cells[a - 2, 1] = "Schritt " + counter;
                    counter++;
                    for (int i = 0; i < clusterObjects.Length; i++)
                    {
                        if (clusterObjects[i] != null)
                        {
                            String re = clusterObjects[i].ToString();
                            oSheet.Cells[a - 1, i + 2] = re;
                        }
                    }
                    for (int i = 0; i < clusterObjects.Length; i++)
                    {
                        if (clusterObjects[i] != null)
                        {
                            String re = clusterObjects[i].ToString();
                            oSheet.Cells[i + a, 1] = re;
                        }
                    }
                    for (int i = 0; i < values.GetLength(0); i++)
                    {
                        for (int j = 0; j < values.GetLength(1); j++)
                        {
                            oSheet.Cells[i + a, j + 2] = values[i, j];
                        }
                    }
                    // Advances by the object count plus title and header rows. With 4 objects the
                    // first block uses rows 1 to 6, and the next has a=9, title in row 7, headers
                    // in row 8, so blocks sit back to back; a matrix with more rows than objects
                    // spills into the next block.
                    a = a + clusterObjects.Length + 2;
                }

            }
            catch (Exception e)
            {
                string er = "MethodenError: ";
                er += e.Message;
                er += " Line: ";
                er += e.Source;
                MessageBox.Show(er, "Error");
            }
        }
    }
}
