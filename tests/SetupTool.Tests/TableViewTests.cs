using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;
using Xunit;

namespace SetupTool.Tests
{
	/// <summary>
	/// The table view: nodes over the parameters of a manager connected to the device stand-in,
	/// shown in the table view pane's rows and edited in place in its grid.
	/// </summary>
	public class TableViewTests
	{
		private const string FlipPath = "/Camera/Flip Horizontal";
		private const string IntensityPath = "/Camera/Intensity";
		private const string IlluminationPath = "/Camera/Illumination";
		private const string NamePath = "/Setup control/Name";

		/// <summary>The grid of a table view pane, with the edit a user makes in a value cell.</summary>
		private sealed class Table
		{
			public readonly TableViewPane Pane;
			public readonly DataGridView Grid;

			public Table(TableViewPane pane)
			{
				Pane = pane;
				Grid = (DataGridView)pane.Controls.Find("dataGridViewTableView", true)[0];
			}

			/// <summary>Edits the value cell of a row as a user does: enter it, change the editor, leave it.</summary>
			public void Edit(int row, Action<Control> change)
			{
				Grid.CurrentCell = Grid.Rows[row].Cells[2];
				// The pane's grid enters a cell's editor as soon as the cell is current.
				Assert.True(Grid.IsCurrentCellInEditMode || Grid.BeginEdit(true), "no edit: read-only " + Grid.CurrentCell.ReadOnly);
				change(Grid.EditingControl);
				Grid.NotifyCurrentCellDirty(true);
				Assert.True(Grid.EndEdit());
			}
		}

		/// <summary>
		/// Shows the four kinds of rows under a header, as panes add them to the manager's table view
		/// collection, in the table view pane on a form, and runs test on its grid.
		/// </summary>
		private static void WithTable(Action<Table, ManagerBase> test)
		{
			using (StandIn reader = new StandIn())
			using (ManagerBase manager = reader.Connect())
			using (MainGuiManager main = new MainGuiManager(null))
			using (Form form = new Form())
			using (TableViewPane pane = new TableViewPane(main, null))
			{
				TableViewResources.SetManager(manager);
				List<TableViewNode> nodes = manager.TableViewCollection;
				nodes.Add(new TableViewHeaderNode(new Label { Text = "Camera" }, 0));
				nodes.Add(new TableViewBooleanNode(new CheckBox { Text = "Flip &horizontal" }, (BooleanParameter)manager.CurrentParameter(FlipPath)));
				nodes.Add(new TableViewIntegerNode(new Label { Text = "Intensity:" }, (IntegerParameter)manager.CurrentParameter(IntensityPath)));
				nodes.Add(new TableViewEnumerationNode(new Label { Text = "Illumination" }, (EnumerationParameter)manager.CurrentParameter(IlluminationPath)));
				nodes.Add(new TableViewTextNode(new Label { Text = "Name" }, (TextParameter)manager.CurrentParameter(NamePath)));
				nodes.Add(new TableViewPROFINETStationNameNode(new Label { Text = "Station" }, (TextParameter)manager.CurrentParameter(NamePath), "InvalidPROFINETStationName"));
				pane.Dock = DockStyle.Fill;
				form.Controls.Add(pane);
				form.Show();
				pane.Manager = manager;
				Table table = new Table(pane);
				try
				{
					test(table, manager);
				}
				finally
				{
					TableViewResources.SetManager(null);
				}
			}
		}

		private static object Shown(Table table, int row, int column)
		{
			return table.Grid.Rows[row].Cells[column].Value;
		}

		[Fact]
		public void Table_ListsTheParametersOfTheSetupWithTheirValues()
		{
			WithTable(delegate(Table table, ManagerBase manager)
			{
				Assert.Equal(6, table.Grid.Rows.Count);
				Assert.Equal("Camera", Shown(table, 0, 1));
				Assert.Equal(new object[] { "Flip horizontal", false }, new object[] { Shown(table, 1, 1), Shown(table, 1, 2) });
				Assert.Equal(new object[] { "Intensity", "0" }, new object[] { Shown(table, 2, 1), Shown(table, 2, 2) });
				Assert.Equal(new object[] { "Illumination", "Off" }, new object[] { Shown(table, 3, 1), Shown(table, 3, 2) });

				// A value that changes elsewhere shows in its row.
				((IntegerParameter)manager.CurrentParameter(IntensityPath)).Value = 37;
				Assert.Equal("37", Shown(table, 2, 2));
			});
		}

		[Fact]
		public void EditingCells_ChangesTheParameters()
		{
			WithTable(delegate(Table table, ManagerBase manager)
			{
				table.Edit(1, delegate { ((IDataGridViewEditingCell)table.Grid.CurrentCell).EditingCellFormattedValue = true; });
				table.Edit(2, delegate(Control editor) { editor.Text = "55"; });
				table.Edit(3, delegate(Control editor) { ((ComboBox)editor).SelectedItem = "Internal"; });
				table.Edit(4, delegate(Control editor) { editor.Text = "Line 3"; });

				Assert.True(((BooleanParameter)manager.CurrentParameter(FlipPath)).Value);
				Assert.Equal(55, ((IntegerParameter)manager.CurrentParameter(IntensityPath)).Value);
				Assert.Equal("Internal", ((EnumerationParameter)manager.CurrentParameter(IlluminationPath)).ValueDescription);
				Assert.Equal("Line 3", ((TextParameter)manager.CurrentParameter(NamePath)).Value);
				Assert.Equal("55", Shown(table, 2, 2));
			});
		}

		[Fact]
		public void IntegerCell_RefusesANumberOutOfRangeOrNotANumber()
		{
			WithTable(delegate(Table table, ManagerBase manager)
			{
				IntegerParameter intensity = (IntegerParameter)manager.CurrentParameter(IntensityPath);
				table.Edit(2, delegate(Control editor) { editor.Text = "20"; });
				table.Edit(2, delegate(Control editor) { editor.Text = "101"; });
				Assert.Equal(20, intensity.Value);
				Assert.Equal("20", Shown(table, 2, 2));
				Assert.NotEqual("", table.Grid.Rows[2].Cells[2].ErrorText);

				table.Edit(2, delegate(Control editor) { editor.Text = "many"; });
				Assert.Equal(20, intensity.Value);
			});
		}

		[Fact]
		public void StationNameCell_RefusesANameThePROFINETPaneRefuses()
		{
			WithTable(delegate(Table table, ManagerBase manager)
			{
				table.Edit(5, delegate(Control editor) { editor.Text = "line-1"; });
				table.Edit(5, delegate(Control editor) { editor.Text = "port-001"; });
				Assert.Equal("line-1", ((TextParameter)manager.CurrentParameter(NamePath)).Value);
				Assert.NotEqual("", table.Grid.Rows[5].Cells[2].ErrorText);
			});
		}

		[Fact]
		public void Export_GivesTheValuesTheTableShows_NonDefaultOnlyLeavesDefaultsOut()
		{
			WithTable(delegate(Table table, ManagerBase manager)
			{
				table.Edit(3, delegate(Control editor) { ((ComboBox)editor).SelectedItem = "Internal"; });
				TableViewNode intensity = (TableViewNode)table.Grid.Rows[2].Cells[2].Tag;
				TableViewNode illumination = (TableViewNode)table.Grid.Rows[3].Cells[2].Tag;

				Assert.Equal(Shown(table, 2, 2), intensity.Export(false));
				Assert.Equal(Shown(table, 3, 2), illumination.Export(true));
				Assert.Null(intensity.Export(true));
				Assert.Null(((TableViewNode)table.Grid.Rows[0].Cells[1].Tag).Export(false));

				// The pane's export writes the device's identity (caption, value) and the changed row by its path.
				CsvFileBuilder builder = new CsvFileBuilder();
				int count = 0;
				table.Pane.ExportTable(builder, null, null, true, ref count);
				string file = Path.GetTempFileName();
				builder.Save(file);
				string csv = File.ReadAllText(file);
				File.Delete(file);
				string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
				Assert.Equal(1, count);
				Assert.Contains("\r\nFirmware version:" + separator + "5.0.0\r\n", csv);
				Assert.Contains("\r\nCamera/Illumination" + separator + "Internal\r\n", csv);

				// Resetting brings the default back.
				illumination.ResetValueToDefault();
				Assert.Equal("Off", Shown(table, 3, 2));
				Assert.Null(illumination.Export(true));
			});
		}
	}
}
