/*
 * The main window wires the New, Save and Open commands to the StudentList held in
 * BindingSource.Source, and adds buttons that add, remove and clear students. A check box switches
 * between adding a new student and editing the selected one: checking it clears the selection and
 * enables Add, while selecting an item unchecks it and enables Remove. Adding parses the birth
 * date and group from text boxes and checks the group with ValidateGroupNumber before inserting
 * the student.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace Task_6._3
{
	public partial class Window1 : System.Windows.Window
	{
		public Window1()
		{
			InitializeComponent();
		}
		void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// The commands are bound in code at load time, and each CanExecute handler always
			// allows its command.
			CommandBinding cbnew=new CommandBinding(ApplicationCommands.New);
			CommandBinding cbsave=new CommandBinding(ApplicationCommands.Save);
			CommandBinding cbopen=new CommandBinding(ApplicationCommands.Open);

			cbnew.CanExecute+=_new_CanExecute;
			cbnew.Executed+=_new_Executed;
			cbsave.CanExecute+=_save_CanExecute;
			cbsave.Executed+=_save_Executed;
			cbopen.CanExecute+=_open_CanExecute;
			cbopen.Executed+=_open_Executed;

			CommandBindings.Add(cbnew);
			CommandBindings.Add(cbsave);
			CommandBindings.Add(cbopen);
			listBox1.SelectedIndex=0;
			// These lines set the Add and Remove buttons to match the initial check box and
			// selection state.
			cadd.IsEnabled=checkBox1.IsChecked.Value;
			cremove.IsEnabled=(listBox1.SelectedIndex==-1)?false:true;
		}

		private void _open_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			Microsoft.Win32.OpenFileDialog dlg=new Microsoft.Win32.OpenFileDialog();
			dlg.Filter="Student List Files|*.slf|All Files|*.*";
			if (dlg.ShowDialog().Value)
			{
				(BindingSource.Source as StudentList).Load(dlg.FileName);
				// Clearing ItemsSource before reassigning the same list forces the list box to
				// rebuild.
				listBox1.ItemsSource=null;
				listBox1.ItemsSource=BindingSource.Source as StudentList;
			}
		}

		private void _open_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute=true;
		}

		private void _save_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			Microsoft.Win32.SaveFileDialog dlg=new Microsoft.Win32.SaveFileDialog();
			dlg.Filter="Student List Files|*.slf|All Files|*.*";
			if (dlg.ShowDialog().Value)
			{
				(BindingSource.Source as StudentList).Save(dlg.FileName);
			}
		}

		private void _save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute=true;			
		}

		private void _new_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			(BindingSource.Source as StudentList).New();
			listBox1.ItemsSource=null;
			listBox1.ItemsSource=BindingSource.Source as StudentList;
		}

		private void _new_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute=true;
		}

		private void Add_Click(object sender, RoutedEventArgs e)
		{
			System.DateTime b;
			if (System.DateTime.TryParse(textBox4.Text, out b))
			{
				int group;
				if (Int32.TryParse(textBox3.Text, out group))
				{
					// The group must fall between 301 and 328 and must also suit the department.
					// For example, 305 under Mathematical Physics is in range but still rejected.
					var validator=new ValidateGroupNumber();
					validator.Min=301;
					validator.Max=328;
					validator.Dept=comboBox1.Text;
					var result=validator.Validate(group, System.Globalization.CultureInfo.CurrentCulture);
					if (result.IsValid)
					{
						(BindingSource.Source as StudentList).Add(new Student<System.DateTime>(textBox1.Text, textBox2.Text, group, comboBox1.Text, b));				
					}
					else
					{
						MessageBox.Show(result.ErrorContent.ToString(), "Validation failed");
					}
				}
				else
				{
					MessageBox.Show("Invalid Integer in Group");
				}
			}
			else
			{
				MessageBox.Show("Invalid DateTime in Birth");
			}
		}

		private void Remove_Click(object sender, RoutedEventArgs e)
		{
			if (listBox1.SelectedIndex==-1)
				return;
			(BindingSource.Source as StudentList).RemoveAt(listBox1.SelectedIndex);
			// After a removal the first remaining item is selected; when none remain, Remove is
			// disabled because there is no selection left.
			if ((BindingSource.Source as StudentList).Count!=0)
			{
				listBox1.SelectedIndex=0;
			}
			else
			{
				cremove.IsEnabled=false;
			}
		}


		private void Clear_Click(object sender, RoutedEventArgs e)
		{
			(BindingSource.Source as StudentList).Clear();
		}
		private void checkBox1_Click(object sender, RoutedEventArgs e)
		{
			if (checkBox1.IsChecked==true) 
			{
				// Checking the box switches to add mode, so the selection is dropped and the line
				// below disables Remove.
				listBox1.SelectedIndex=-1;				
			}
			cadd.IsEnabled=checkBox1.IsChecked.Value;
			cremove.IsEnabled=(listBox1.SelectedIndex==-1)?false:true;

		}

		private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			cremove.IsEnabled=(listBox1.SelectedIndex==-1)?false:true;
			if (listBox1.SelectedIndex!=-1)
			{
				// Selecting an item leaves add mode, which disables Add.
				checkBox1.IsChecked=false;
				cadd.IsEnabled=checkBox1.IsChecked.Value;
				cremove.IsEnabled=true;
			}
		}

		private void comboBox1_TargetUpdated(object sender, DataTransferEventArgs e)
		{
			// This keeps VGR's department in step with the combo box text.
			VGR.Dept= comboBox1.Text;
		}

		private void comboBox1_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			// Picking a department puts its default group in the group box and on the selected
			// student. That setter's change notification makes StudentList refresh the list. Any
			// other department leaves the group unchanged.
			string s=((sender as ComboBox).SelectedItem as ComboBoxItem).Content.ToString();
			if (s=="Mathematical Physics")
			{
				textBox3.Text="301";
				if (listBox1.SelectedIndex!=-1)
					(listBox1.SelectedItem as Student<DateTime>).group=301;
			}
			else if (s=="General Mathematics")
			{
				textBox3.Text="309";
				if (listBox1.SelectedIndex!=-1)
					(listBox1.SelectedItem as Student<DateTime>).group=309;
			}
		}		
	}

	/// <summary>
	/// A group is accepted only when it lies within Min to Max inclusive and is allowed for Dept:
	/// 301 or 302 for Mathematical Physics, 309 for General Mathematics, and nothing for any other
	/// department.
	/// </summary>
	public class ValidateGroupNumber: ValidationRule
	{
		int min, max;
		string dept;
		public int Min
		{
			get {return min;}
			set {min=value;}
		}
		public int Max
		{
			get {return max;}
			set {max=value;}
		}
		public string Dept
		{
			get {return dept;}
			set {dept=value;}
		}
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			int k;
			// The value is converted to text first, so both ints and strings are accepted. For
			// example, 330 with a Max of 328 gives "Illegal Group Number".
			if(int.TryParse(value.ToString(),out k)) 
			{
				if (k<min || k>max) return new ValidationResult(false, "Illegal Group Number");
				else if ((dept=="Mathematical Physics" && (k==301 || k == 302)) || (dept=="General Mathematics" && k==309))
				return new ValidationResult(true, null);
				else return new ValidationResult(false, "Group number is wrong for chosen Department");
			}
			else return new ValidationResult(false, "Illegal Integer"); 
		}
	}
}
