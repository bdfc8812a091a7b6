/*
 * Fills a hand-laid-out set of element controls from the element collection of a
 * PeriodicTableViewModel. When DataContext changes, the view clears every control and moves its
 * collection-change subscription from the old view model to the new one. It then gives each
 * element view model to every control whose Tag string equals that element's Symbol. Later
 * collection changes add or remove matches the same way. Controls are found by walking
 * ContentControl content and Panel children from the view's Content.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Atom.PeriodicTable.ViewModels;

namespace Atom.PeriodicTable.Views
{
	public abstract class ElementsViewBase : UserControl
	{
		/// <summary>
		/// This is null when Content is not a UIElement. In that case any clear, add or remove
		/// throws ArgumentNullException from DoForAllElementControls.
		/// </summary>
		public UIElement RootElement { get { return Content as UIElement; } }

		public ElementsViewBase()
			: base()
		{
			// The view itself takes no keyboard focus, so Tab moves between the element controls
			// inside it.
			IsTabStop = false;

			DataContextChanged += this_DataContextChanged;
		}

		private void this_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Clearing first means no control keeps data from the previous view model, even when
			// the new DataContext is null or of another type.
			ClearElements();

			PeriodicTableViewModel oldDc = e.OldValue as PeriodicTableViewModel;
			PeriodicTableViewModel newDc = e.NewValue as PeriodicTableViewModel;

			if (oldDc != null)
			{
				// Unsubscribing stops the old collection from updating this view, and stops its
				// event from keeping this view reachable.
				oldDc.ElementViewModelCollection.CollectionChanged -= ElementViewModelCollection_CollectionChanged;
			}

			if (newDc != null)
			{
				newDc.ElementViewModelCollection.CollectionChanged += ElementViewModelCollection_CollectionChanged;

				AddElementRange(newDc.ElementViewModelCollection);
			}
		}

		private void ElementViewModelCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A Reset carries no item lists, so every control is emptied. Items still in the
			// collection are not added back afterwards.
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				ClearElements();
				return;
			}
			// A Move changes only the order of items, and matching is by symbol, not by position.
			if (e.Action == NotifyCollectionChangedAction.Move)
			{
				return;
			}

			// For a Replace, both lists are set. Removing first and then adding leaves a control
			// that shares the replaced symbol holding the new view model.
			if (e.OldItems != null)
			{
				RemoveElementRange(e.OldItems);
			}
			if (e.NewItems != null)
			{
				AddElementRange(e.NewItems);
			}
		}

		private void AddElementRange(IList elements)
		{
			if (elements == null) { throw new ArgumentNullException("elements"); }

			// Each item is cast to ElementViewModel, so an item of any other type throws
			// InvalidCastException.
			foreach (ElementViewModel elementViewModel in elements)
			{
				AddOrRemoveElement(elementViewModel, true);
			}
		}

		private void RemoveElementRange(IList elements)
		{
			if (elements == null) { throw new ArgumentNullException("elements"); }

			foreach (ElementViewModel elementViewModel in elements)
			{
				AddOrRemoveElement(elementViewModel, false);
			}
		}

		private void AddOrRemoveElement(ElementViewModel elementViewModel, bool addOrRemove)
		{
			DoForAllElementControls(RootElement, control =>
			{
				// Only a string Tag can match. When several controls share one symbol, each of
				// them gets the same view model.
				if (control.Tag as string == elementViewModel.Symbol)
				{
					control.DataContext = addOrRemove ? elementViewModel : null;
				}
			});
		}

		private void ClearElements()
		{
			DoForAllElementControls(RootElement, control =>
			{
				control.DataContext = null;
			});
		}

		/// <summary>
		/// Recurses depth first. An element control is acted on and then its own content is
		/// searched too, because ToggleButton is a ContentControl. Containers that are neither a
		/// ContentControl nor a Panel, such as a Border, are not descended into, so controls inside
		/// them are never found.
		/// </summary>
		static private void DoForAllElementControls(UIElement element, Action<IElementControl> action)
		{
			if (element == null) { throw new ArgumentNullException("element"); }
			if (action == null) { throw new ArgumentNullException("action"); }

			if (element is IElementControl)
			{
				IElementControl control = (IElementControl)element;
				action.Invoke(control);
			}
			if (element is ContentControl)
			{
				ContentControl contentControl = (ContentControl)element;
				UIElement child = contentControl.Content as UIElement;

				// Null content is skipped because this method throws on a null element.
				if (child != null)
				{
					DoForAllElementControls(child, action);
				}
			}
			if (element is Panel)
			{
				Panel panel = (Panel)element;

				foreach (UIElement child in panel.Children)
				{
					DoForAllElementControls(child, action);
				}
			}
		}
	}
}
