/*
 * HierarchyList is a tree node that is also the list of its own child nodes, wrapping one
 * IReferenceObject and named after its runtime type. LReferenceContextUtility builds that tree by
 * asking each object for its co-objects, then walks the tree depth-first, parent before children,
 * calling lifecycle callbacks on every object. A full setup calls FirstCreateCoObjects, then
 * FirstAttachObject, then FirstInitializeObject. PartialCreateObject runs the same three steps for
 * one new subtree and then tells every object about it. PartialDetachObject terminates a subtree,
 * tells every object about each removed node, and only then unlinks the subtree.
 */
using System;
using System.Collections.Generic;

namespace MusicExtractor
{
	public class HierarchyList : List<HierarchyList>
	{
		private IReferenceObject _obj = null;
		private string _name = "";
		private HierarchyList _parent = null;

		public HierarchyList(IReferenceObject obj, HierarchyList parent)
		{
			if (obj != null)
			{
				_obj = obj;
				// With a null object, Obj stays null and Name stays "", which lets a node act as
				// an empty root.
				_name = obj.GetType().Name;
			}
			_parent = parent;
		}

		public IReferenceObject Obj
		{
			get { return _obj; }
			set { _obj = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public HierarchyList Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>
		/// Checks only direct children and returns the first whose type name matches, or null.
		/// </summary>
		public HierarchyList Child(string className)
		{
			foreach (HierarchyList c in this)
			{
				if (c.Name == className)
				{
					return c;
				}
			}
			return null;
		}
	}

	internal class LReferenceContextUtility
	{
		/// <summary>
		/// The node is added to parentList before recursing, so children appear in creation order;
		/// null co-objects are skipped, but parentObj itself must not be null.
		/// </summary>
		public static HierarchyList FirstCreateCoObjects(IReferenceObject parentObj, HierarchyList parentList)
		{
			HierarchyList hierarchy = new HierarchyList(parentObj, parentList);

			parentList.Add(hierarchy);

			List<IReferenceObject> cobjects = new List<IReferenceObject>();
			parentObj.FirstCreateCoObjects(cobjects);

			foreach (IReferenceObject c in cobjects)
			{
				if (c != null)
				{
					FirstCreateCoObjects(c, hierarchy);
				}
			}

			return hierarchy;
		}

		public static void FirstAttachObject(HierarchyList hierarchy, HierarchyList parentList)
		{
			FirstAttachChildren(hierarchy, parentList);
		}

		/// <summary>
		/// Every object in the parentList subtree receives the whole hierarchy, parent before
		/// children.
		/// </summary>
		private static void FirstAttachChildren(HierarchyList hierarchy, HierarchyList parentList)
		{
			if (parentList.Obj != null)
			{
				parentList.Obj.FirstAttachObject(hierarchy);
			}

			foreach (HierarchyList c in parentList)
			{
				FirstAttachChildren(hierarchy, c);
			}
		}

		public static void FirstInitializeObject(HierarchyList parentList)
		{
			if (parentList.Obj != null)
			{
				parentList.Obj.FirstInitializeObject();
			}

			foreach (HierarchyList c in parentList)
			{
				FirstInitializeObject(c);
			}
		}

		public static void PartialCreateObject(IReferenceObject parentObj, IReferenceObject obj, HierarchyList hierarchy)
		{
			HierarchyList parentList = FindHierarchyList(parentObj, hierarchy);

			if (parentList == null)
			{
				throw new Exception("The Sender was not registed the HierarchyList.");
			}

			// The new subtree goes under the node holding parentObj; only its objects get attach
			// and initialize calls, then every object in the tree gets PartialAttachObject.
			HierarchyList list = FirstCreateCoObjects(obj, parentList);

			FirstAttachObject(hierarchy, list);
			FirstInitializeObject(list);

			PartialAttachObject(list, hierarchy);
		}

		private static void PartialAttachObject(HierarchyList childList, HierarchyList parentList)
		{
			if (parentList.Obj != null)
			{
				parentList.Obj.PartialAttachObject(childList);
			}

			foreach (HierarchyList c in parentList)
			{
				PartialAttachObject(childList, c);
			}
		}

		public static void PartialDetachObject(IReferenceObject obj, HierarchyList hierarchy)
		{
			// Finds the node whose direct child holds obj, so the root node itself can never be
			// detached and throws instead.
			HierarchyList parentList = FindParentHierarchyList(obj, hierarchy);

			if (parentList == null)
			{
				throw new Exception("The Sender was not registed the HierarchyList.");
			}

			HierarchyList childList = FindHierarchyList(obj, parentList);

			if (childList == null)
			{
				throw new Exception("The Obj was not registed the HierarchyList.");
			}

			// Terminate first, then notify, then unlink, so the subtree is still reachable in the
			// tree while other objects handle the detach callbacks.
			TerminateObject(childList);
			PartialDetachChildren(childList, hierarchy);

			parentList.Remove(childList);
		}

		public static void PartialDetachChildren(HierarchyList childList, HierarchyList hierarchy)
		{
			// Both arguments are HierarchyList, so this calls the overload below that notifies
			// every object in the tree, once for each node of the removed subtree.
			PartialDetachObject(childList, hierarchy);

			foreach (HierarchyList c in childList)
			{
				PartialDetachChildren(c, hierarchy);
			}
		}

		public static void PartialDetachObject(HierarchyList childList, HierarchyList parentList)
		{
			if (parentList.Obj != null)
			{
				parentList.Obj.PartialDetachObject(childList);
			}

			foreach (HierarchyList c in parentList)
			{
				PartialDetachObject(childList, c);
			}
		}

		public static void TerminateObject(HierarchyList parentList)
		{
			if (parentList.Obj != null)
			{
				parentList.Obj.TerminateObject();
				// Parent is cleared only for nodes that hold an object.
				parentList.Parent = null;
			}

			foreach (HierarchyList c in parentList)
			{
				TerminateObject(c);
			}
		}

		public static HierarchyList FindHierarchyList(IReferenceObject obj, HierarchyList hierarchy)
		{
			// Interface-typed == compares references; the search is depth-first, the first match
			// wins, and a null obj matches any node whose Obj is null.
			if (hierarchy.Obj == obj)
			{
				return hierarchy;
			}
			else
			{
				foreach (HierarchyList c in hierarchy)
				{
					HierarchyList ret = FindHierarchyList(obj, c);
					if (ret != null)
					{
						return ret;
					}
				}
			}

			return null;
		}

		private static HierarchyList FindParentHierarchyList(IReferenceObject obj, HierarchyList hierarchy)
		{
			// Checks all direct children before descending into any of them.
			foreach (HierarchyList c in hierarchy)
			{
				if (c.Obj == obj)
				{
					return hierarchy;
				}
			}

			foreach (HierarchyList c in hierarchy)
			{
				HierarchyList ret = FindParentHierarchyList(obj, c);
				if (ret != null)
				{
					return ret;
				}
			}

			return null;
		}
	}
}
