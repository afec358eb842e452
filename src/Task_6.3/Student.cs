/*
 * Holds one student's first and last name, department, group and a birth value of any comparable
 * type. Every property setter raises a change notification, so bound views and StudentList can
 * react to edits. Two orderings are exposed through explicit interface implementations: by last
 * name and by birth value. SDT fixes the birth type to DateTime and supplies a default birth date.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Task_6._3
{
	[Serializable]
	public class Student<T>: IComparable<Student<T>>, IComparer<Student<T>>, INotifyPropertyChanged where T:IComparable<T>
	{
		string[] _names;
		int _group;
		string _dept;
		T _birth;
		/// <summary>
		/// This field is public and excluded from serialization, so a deserialized student has no
		/// subscribers until StudentList.Add attaches one. The explicit PropertyChanged event adds
		/// to and removes from this same field.
		/// </summary>
		[NonSerialized()] public PropertyChangedEventHandler Handler;
		/// <summary>
		/// The other constructors chain here, so the names array always has two slots: index 0
		/// holds the first name and index 1 the last name.
		/// </summary>
		public Student()
		{
			_names=new string[2];
			_names[0]="First Name";
			_names[1]="Last Name";
			_dept="Mathematical Physics";
			_group=301;
		}
		public Student(T val):this()
		{
			_birth=val;
		}
		public Student(string fn, string ln, int g, string d, T b):this()
		{
			_names[0]=fn;
			_names[1]=ln;			
			_group=g; 
			_dept=d;
			_birth=b;
		}
		public string first_name
		{
			get{return _names[0];}
			set{_names[0]=value; NotifyPropertyChanged("first_name");}
		}
		public string last_name
		{
			get{return _names[1];}
			set{_names[1]=value; NotifyPropertyChanged("last_name");}
		}
		public int group
		{
			get{return _group;}
			set{_group=value; NotifyPropertyChanged("group");}
		}
		public T birth
		{
			get{return _birth;}
			set{_birth=value; NotifyPropertyChanged("birth");}
		}
		public string dept
		{
			get{return _dept;}
			set{_dept=value; NotifyPropertyChanged("dept");}
		}
		/// <summary>
		/// Reachable only through an IComparable cast, this orders students by last name using
		/// string comparison.
		/// </summary>
		int IComparable<Student<T>>.CompareTo(Student<T> other)
		{
			return _names[1].CompareTo(other._names[1]);
		}
		/// <summary>
		/// Reachable only through an IComparer cast, this orders x and y by birth value, so a 1990
		/// birth sorts before a 1995 one.
		/// </summary>
		int IComparer<Student<T>>.Compare(Student<T> x, Student<T> y)
		{
			return x._birth.CompareTo(y._birth);
		}		
		public override string ToString()
		{
			// For DateTime births, the boxed value is unboxed through DateTime? so that only the
			// short date is shown. The info property builds the same text for bindings.
			if (typeof(T)==typeof(DateTime))
				return _names[0]+"   "+_names[1]+"   "+_dept+"   "+_group+"   "+(_birth as DateTime?).Value.ToShortDateString()+"\n";
			else
				return _names[0]+"   "+_names[1]+"   "+_dept+"   "+_group+"   "+_birth+"\n";	
		}
		public string info
		{
			get{
				if (typeof(T)==typeof(DateTime))
					return _names[0]+"   "+_names[1]+"   "+_dept+"   "+_group+"   "+(_birth as DateTime?).Value.ToShortDateString()+"\n";
				else
					return _names[0]+"   "+_names[1]+"   "+_dept+"   "+_group+"   "+_birth+"\n";
			}
		}
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged 
		{
        	add {Handler+=value;}
			remove {Handler-=value;}
		}
		void NotifyPropertyChanged(String s)
		{
			if (Handler!=null)
				Handler(this, new PropertyChangedEventArgs(s));
		}
	}
	public class SDT: Student<System.DateTime>
	{
		/// <summary>
		/// The parsed date is 1 January 1900 whether the current culture reads the month or the day
		/// first.
		/// </summary>
		public SDT():base(System.DateTime.Parse("1/1/1900")) {}
	}
}
