// Stand-in for the Wellemex editor shell (Wellemex.App.Editor): the editable model with undo/redo.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Wellemex.App.Editor
{
	// A node of a model (what undo/redo keeps copies of).
	public interface INativeNode
	{
		INativeNode Clone();
	}

	// A model of nodes. AddNode/RemoveNode act at once, publish the new node list on Nodes and, when
	// asked, record the change so that GoBack/GoForward undo and redo it; subclasses keep the nodes.
	public abstract class NativeModel : IDisposable
	{
		private readonly Stack<Change> _Back = new Stack<Change>();
		private readonly Stack<Change> _Forward = new Stack<Change>();

		protected NativeModel()
		{
			GID = Guid.NewGuid().ToString();
		}

		public string GID { get; }

		public virtual string ID
		{
			get { return GID; }
		}

		public abstract int Count { get; }

		// The file the model is loaded from and saved to.
		public string FilePath { get; set; }

		public Subject<IEnumerable<INativeNode>> Nodes { get; } = new Subject<IEnumerable<INativeNode>>();

		// Emits after every recorded change, undo and redo.
		public Subject<Unit> HistoryChanged { get; } = new Subject<Unit>();

		public bool CanGoBack
		{
			get { return _Back.Count > 0; }
		}

		public bool CanGoForward
		{
			get { return _Forward.Count > 0; }
		}

		public abstract int GetIndex(INativeNode node);

		public abstract INativeNode GetNode(int i);

		public abstract IEnumerable<INativeNode> GetNodes();

		public abstract bool Load(string filename);

		public abstract bool Save(string filename);

		protected abstract void NativeInsertNode(ref int index, INativeNode node);

		protected abstract void NativeRemoveNode(int index);

		protected abstract void NativeUpdateNode(int index, INativeNode node);

		// Inserts node at index (appends when out of range); null nodes are refused. The result only reports
		// the index used: the insertion is already done.
		public IObservable<int> AddNode(INativeNode node, int index)
		{
			if (node == null)
			{
				return Observable.Return(-1);
			}
			NativeInsertNode(ref index, node);
			Record(true, new Change { Insert = true, Index = index, Node = node.Clone() });
			Nodes.OnNext(GetNodes());
			return Observable.Return(index);
		}

		// Removes the node at index; silent: the node list is not published.
		public IObservable<Unit> RemoveNode(int index, bool undoable = true, bool silent = false)
		{
			INativeNode old = GetNode(index);
			NativeRemoveNode(index);
			Record(undoable, new Change { Index = index, Node = old.Clone() });
			if (!silent)
			{
				Nodes.OnNext(GetNodes());
			}
			return Observable.Return(Unit.Default);
		}

		// Undoes the last recorded change (at once).
		public IObservable<Unit> GoBack()
		{
			return Replay(_Back, _Forward, true);
		}

		// Redoes the last undone change (at once).
		public IObservable<Unit> GoForward()
		{
			return Replay(_Forward, _Back, false);
		}

		public virtual void Dispose()
		{
		}

		private void Record(bool undoable, Change change)
		{
			if (!undoable)
			{
				return;
			}
			_Back.Push(change);
			_Forward.Clear();
			HistoryChanged.OnNext(Unit.Default);
		}

		// Takes the last change off one stack, undoes or redoes it and puts it on the other.
		private IObservable<Unit> Replay(Stack<Change> from, Stack<Change> to, bool undo)
		{
			if (from.Count > 0)
			{
				Change change = from.Pop();
				int index = change.Index;
				if (change.Insert == undo) NativeRemoveNode(index);
				else NativeInsertNode(ref index, change.Node.Clone());
				to.Push(change);
				Nodes.OnNext(GetNodes());
				HistoryChanged.OnNext(Unit.Default);
			}
			return Observable.Return(Unit.Default);
		}

		// A recorded insertion (Insert) or removal of a copy of Node at Index.
		private sealed class Change
		{
			public bool Insert;
			public int Index;
			public INativeNode Node;
		}
	}

	// The models whose history the editor keeps, by ID.
	public static class HistoryManager
	{
		private static readonly Dictionary<string, NativeModel> _Models = new Dictionary<string, NativeModel>();

		public static void RegisterModel(NativeModel model)
		{
			_Models[model.ID] = model;
		}

		public static void RemoveHistory(string id)
		{
			_Models.Remove(id);
		}
	}
}
