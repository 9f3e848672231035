/*
 * Tests build the reference hierarchy around a cOEditors object with the create, attach and
 * initialize sequence, then check what the hierarchy holds. They also check how an object added
 * later is attached below its parent and later removed. A Recorder object logs each callback it
 * receives, so the tests can assert the order of those calls.
 */
using System.Collections.Generic;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 参照階層（LReferenceContextUtility）の生成、連結、部分生成と切り離し
	/// </summary>
	public class HierarchyTests
	{
		/// <summary>
		/// Logs every lifecycle callback as a string in Calls. It also keeps the list passed to
		/// FirstAttachObject, so a test can check which hierarchy it was given.
		/// </summary>
		private class Recorder : LReferenceObject
		{
			public List<string> Calls = new List<string>();
			public HierarchyList Attached;

			public override void FirstAttachObject(HierarchyList objects)
			{
				Attached = objects;
				Calls.Add("attach");
			}

			public override void FirstInitializeObject()
			{
				Calls.Add("initialize");
			}

			public override void PartialAttachObject(HierarchyList coObjList)
			{
				Calls.Add("partial-attach " + coObjList.Name);
			}

			public override void PartialDetachObject(HierarchyList coObjList)
			{
				Calls.Add("partial-detach " + coObjList.Name);
			}

			public override void TerminateObject()
			{
				Calls.Add("terminate");
			}
		}

		/// <summary>
		/// The start-up steps must run in this order: create the child lists under the root, attach
		/// objects to the root, then initialize them. The root is made with neither a parent nor an
		/// object.
		/// </summary>
		private static HierarchyList CreateHierarchy(cOEditors editors)
		{
			HierarchyList hierarchy = new HierarchyList(null, null);
			LReferenceContextUtility.FirstCreateCoObjects(editors, hierarchy);
			LReferenceContextUtility.FirstAttachObject(hierarchy, hierarchy);
			LReferenceContextUtility.FirstInitializeObject(hierarchy);
			return hierarchy;
		}

		[Fact]
		public void StartHierarchyHoldsEditorsAndTheirProperty()
		{
			cOEditors editors = new cOEditors();
			HierarchyList hierarchy = CreateHierarchy(editors);
			HierarchyList editorsList = hierarchy.Child(typeof(cOEditors).Name);
			Assert.Same(editors, editorsList.Obj);
			Assert.Same(editors.EditorsProperty, editorsList.Child(typeof(cUEditorsProperty).Name).Obj);
			Assert.NotEqual(string.Empty, editors.EditorsProperty.Codec);
		}

		[Fact]
		public void PartialCreateAttachesUnderItsParentAndDetachTerminates()
		{
			cOEditors editors = new cOEditors();
			HierarchyList hierarchy = CreateHierarchy(editors);
			Recorder child = new Recorder();
			LReferenceContextUtility.PartialCreateObject(editors, child, hierarchy);

			HierarchyList childList = LReferenceContextUtility.FindHierarchyList(child, hierarchy);
			Assert.Same(hierarchy.Child(typeof(cOEditors).Name), childList.Parent);
			Assert.Same(hierarchy, child.Attached);
			// A partial create is expected to run the first attach and initialize steps before the
			// partial attach. The partial attach gets a list named after the type, here Recorder.
			Assert.Equal(new[] { "attach", "initialize", "partial-attach Recorder" }, child.Calls);

			LReferenceContextUtility.PartialDetachObject(child, hierarchy);
			Assert.Null(LReferenceContextUtility.FindHierarchyList(child, hierarchy));
			// Terminate is expected right after the three creation calls, at index 3. For the
			// partial detach, only its presence is checked, not its position.
			Assert.Equal("terminate", child.Calls[3]);
			Assert.Contains("partial-detach Recorder", child.Calls);
		}

		[Fact]
		public void DetachOfAnUnknownObjectThrows()
		{
			cOEditors editors = new cOEditors();
			HierarchyList hierarchy = CreateHierarchy(editors);
			// Detaching an object that was never added is expected to throw exactly
			// System.Exception, since Assert.Throws does not accept derived types.
			Assert.Throws<System.Exception>(() => LReferenceContextUtility.PartialDetachObject(new Recorder(), hierarchy));
		}
	}
}
