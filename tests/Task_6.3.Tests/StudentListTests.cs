/*
 * Tests a student list's save-and-load round trip through a temporary ".slf" file, its reaction to
 * a file that holds no student list, clearing with New, the change event raised when an element is
 * edited, and the student type's sorting, comparing and info text. Each file-based test makes its
 * own temporary path and deletes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace Task_6._3.Tests
{
	public class StudentListTests
	{
		static string TempSlf()
		{
			// A fresh Guid in each name keeps one test's file apart from another's.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid()+".slf");
		}

		/// <summary>
		/// Returns a new list loaded from a temporary copy of the given one. The file is deleted
		/// even when Save or Load throws.
		/// </summary>
		static StudentList SaveAndLoad(StudentList list)
		{
			string file=TempSlf();
			try
			{
				list.Save(file);
				var loaded=new StudentList();
				loaded.Load(file);
				return loaded;
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SaveThenOpenBringsEveryStudentBackInOrder()
		{
			var list=new StudentList();
			list.Add(new Student<DateTime>("Ann", "Smith", 301, "Mathematical Physics", new DateTime(2001, 2, 3)));
			list.Add(new Student<DateTime>("Bob", "Jones", 309, "General Mathematics", new DateTime(2000, 11, 12)));
			var loaded=SaveAndLoad(list);
			Assert.Equal(2, loaded.Count);
			for (int i=0; i<2; i++)
			{
				Assert.Equal(list[i].first_name, loaded[i].first_name);
				Assert.Equal(list[i].last_name, loaded[i].last_name);
				Assert.Equal(list[i].group, loaded[i].group);
				Assert.Equal(list[i].dept, loaded[i].dept);
				Assert.Equal(list[i].birth, loaded[i].birth);
			}
		}

		[Fact]
		public void OpenOfAFileThatIsNoStudentListLeavesTheListEmptyAndShowsWhy()
		{
			var list=new StudentList();
			list.Add(new Student<DateTime>(new DateTime(2001, 2, 3)));
			string file=TempSlf();
			try
			{
				File.WriteAllText(file, "not a student list");
				list.Load(file);
				Assert.Empty(list);
				Assert.Equal("Wrong file...", System.Windows.MessageBox.LastCaption);
				using (var fs=File.OpenRead(file))
				{
					// The expected message is taken from the SerializationException that
					// DataContractSerializer throws on the same file, not typed in by hand.
					var x=Assert.Throws<SerializationException>(() => new DataContractSerializer(typeof(List<Student<DateTime>>)).ReadObject(fs));
					Assert.Equal(x.Message, System.Windows.MessageBox.LastText);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void NewEmptiesTheList()
		{
			var list=new StudentList();
			list.Add(new Student<DateTime>(new DateTime(2001, 2, 3)));
			list.Add(new Student<DateTime>(new DateTime(2000, 11, 12)));
			list.New();
			Assert.Empty(list);
		}

		[Fact]
		public void EditingAStudentInTheListRaisesReset()
		{
			var list=new StudentList();
			list.Add(new Student<DateTime>(new DateTime(2001, 2, 3)));
			// The check runs on the original list and on a loaded copy, so students created by
			// Load must raise the event too.
			foreach (var l in new[] {list, SaveAndLoad(list)})
			{
				var actions=new List<NotifyCollectionChangedAction>();
				l.CollectionChanged+=(s, e) => actions.Add(e.Action);
				l[0].last_name="Brown";
				// Exactly one Reset is expected.
				Assert.Equal(new[] {NotifyCollectionChangedAction.Reset}, actions);
			}
		}

		[Fact]
		public void StudentSortsByLastNameComparesByBirthAndShowsInfo()
		{
			var ann=new Student<DateTime>("Ann", "Smith", 301, "Mathematical Physics", new DateTime(2001, 2, 3));
			var bob=new Student<DateTime>("Bob", "Jones", 309, "General Mathematics", new DateTime(2002, 11, 12));
			var byName=new List<Student<DateTime>> {ann, bob};
			// The default order is by last name: Jones sorts before Smith.
			byName.Sort();
			Assert.Equal(new[] {bob, ann}, byName);
			var byBirth=new List<Student<DateTime>> {bob, ann};
			// With ann as the comparer, the order is by birth: 2001 before 2002.
			byBirth.Sort((IComparer<Student<DateTime>>)ann);
			Assert.Equal(new[] {ann, bob}, byBirth);
			Assert.Equal("Ann   Smith   Mathematical Physics   301   "+new DateTime(2001, 2, 3).ToShortDateString()+"\n", ann.info);
			var alone=new Student<int>(42);
			alone.group=309;
			// A student built from a birth value alone carries the default names and department
			// shown here.
			Assert.Equal("First Name   Last Name   Mathematical Physics   309   42\n", alone.info);
		}
	}
}
