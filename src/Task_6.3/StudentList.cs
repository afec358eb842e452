/*
 * An observable list of DateTime students that turns any student's property change into a
 * collection Reset, so bound views redraw edited items. Save and Load copy the items to and from a
 * List that is written with DataContractSerializer.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.IO;

namespace Task_6._3
{
	public class StudentList : ObservableCollection<Student<System.DateTime>>
	{
		public StudentList() : base()
		{
		}
		public void StudentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// A Reset tells bound item controls to rebuild from the whole list.
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)); /* fake event, to rebind*/
		}
		/// <summary>
		/// This hides the base Add rather than overriding it, so the change subscription happens
		/// only when Add is called through a StudentList reference.
		/// </summary>
		public new void Add(Student<System.DateTime> s)
		{
			s.Handler+=StudentPropertyChangedHandler;
			base.Add(s);
		}
		public void New(){
			this.ClearItems();
		}
		public void Save(string filename)
		{
			FileStream fs=File.Create(filename);
			DataContractSerializer serializer=new DataContractSerializer(typeof(List<Student<System.DateTime>>));
			List<Student<System.DateTime>> l=new List<Student<System.DateTime>>();
			foreach (Student<System.DateTime> st in Items) l.Add(st);
			serializer.WriteObject(fs, l);
			fs.Close();
		}
		public void Load(string filename)
		{
			// The list is cleared before the file is opened, so a file that fails to load leaves
			// it empty. Only a SerializationException is reported; other errors propagate to the
			// caller.
			this.ClearItems();
			FileStream fs=File.OpenRead(filename);
			DataContractSerializer serializer=new DataContractSerializer(typeof(List<Student<System.DateTime>>));
			try{
				List<Student<System.DateTime>> l=(List<Student<System.DateTime>>)serializer.ReadObject(fs);
				foreach (Student<System.DateTime> st in l) Add(st);
			}
			catch (SerializationException x){
				System.Windows.MessageBox.Show(x.Message, "Wrong file...");
			}
			finally{
				fs.Close();
			}
		}
	}
}
