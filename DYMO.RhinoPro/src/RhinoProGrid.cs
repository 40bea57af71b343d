/*
 * Extends the SmartPropertyGrid property grid so that expanded and selected properties survive
 * when the shown object is replaced, boolean properties show as checkboxes, and the TapeWidth
 * editor can open its drop-down on selection. ResetSelectedObject records each property's expanded
 * and selected flags in a RhinoProGridState, swaps SelectedObject, then applies those flags to the
 * rebuilt properties. It matches properties through RhinoPropInfo equality on type, name, display
 * name and id. RhinoPropCollection is the growable list holding those records. A CellCount edit
 * triggers the same reset, and the focus flag kept by OnEnter and OnLeave gates both the drop-down
 * and reselection.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Collections.Generic;

namespace DYMO.RhinoPro
{
   /// <summary>
   /// Property grid that draws through RhinoProGridDrawManager and keeps one RhinoProGridState for
   /// carrying view state across object swaps.
   /// </summary>
   public class RhinoProGrid : VisualHint.SmartPropertyGrid.PropertyGrid
   {
      //===================================================
      // Current RhinoPro PropGrid State
      //===================================================
      private RhinoProGridState           _current_state;

      //===================================================

      private PropInPlaceUITypeEditor     _tapeWidthInPlaceCtrl;
      /// <summary>
      /// When true, OnInPlaceCtrlVisible captures the TapeWidth editor so a later selection of that
      /// property can open its drop-down.
      /// </summary>
      private bool                        _enableDropDownOnSelect;
      /// <summary>
      /// True between OnEnter and OnLeave. OnPropertySelected needs it before opening the
      /// drop-down, and RestoreRhinoProGridState needs it before reselecting.
      /// </summary>
      private bool                        _activated;


        public RhinoProGrid()
      {
            // The custom draw mode must be set so the RhinoProGridDrawManager assigned next is
            // used; ResetSelectedObject later clears its parentProps.
            DrawingManager = DrawManagers.CustomDrawManager;
            DrawManager = new RhinoProGridDrawManager();
            // The single snapshot object reused by every ResetSelectedObject call.
            _current_state = new RhinoProGridState();
      }

      public bool EnableDropDownOnSelect
      {
         get 
         {
            return _enableDropDownOnSelect;
         }
         set
         {
            _enableDropDownOnSelect = value;
         }
      }

      public bool IsActive
      {
         get 
         {
            return _activated;
         }
      }

      /// <summary>
      /// Hides and forgets the captured TapeWidth editor, so OnF4 can only reach the editor
      /// captured for the in-place control currently shown.
      /// </summary>
      internal void CloseTapeWidthInPlaceCtrl()
      {
         if (_tapeWidthInPlaceCtrl != null)
         {
            _tapeWidthInPlaceCtrl.Hide();
         }

         _tapeWidthInPlaceCtrl = null;
      }

      /// <summary>
      /// Runs when an in-place control becomes visible: checkboxes are set to apply changes as they
      /// are clicked, the old TapeWidth editor is dropped, and the new one is kept if it edits
      /// TapeWidth and EnableDropDownOnSelect is on.
      /// </summary>
      protected override void OnInPlaceCtrlVisible(InPlaceCtrlVisibleEventArgs e)
      {
         if (e.InPlaceCtrl is PropInPlaceCheckbox)
         {
            (e.InPlaceCtrl as PropInPlaceCheckbox).RealtimeChange = true;
         }

         CloseTapeWidthInPlaceCtrl();

         if ((e.InPlaceCtrl is PropInPlaceUITypeEditor) && _enableDropDownOnSelect)
         {
            PropInPlaceUITypeEditor utc = (PropInPlaceUITypeEditor)e.InPlaceCtrl;
            if (utc.OwnerPropertyEnumerator.Property.Name == "TapeWidth")
            {
               Trace.WriteLine(string.Format("RhinoProGrid::OnInPlaceCtrlVisible, Control={0}", utc));
               _tapeWidthInPlaceCtrl = utc;
            }
         }

         base.OnInPlaceCtrlVisible(e);
      }

      /// <summary>
      /// After any value change, re-applies each sibling's enabled state from its value's ReadOnly
      /// flag, since one edit may lock or unlock others.
      /// </summary>
      protected override void OnPropertyChanged(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
      {
         base.OnPropertyChanged (e);

         // BeginUpdate with EndUpdate in the finally block batches the re-enabling and always
         // refreshes, even if a step throws.
         base.BeginUpdate();

         try
         {
            PropertyEnumerator pe = e.PropertyEnum.GetSiblingEnumerator();
            // Rewinding to the first sibling makes the loop cover the whole level, not only the
            // properties after the changed one.
            pe.MoveFirst();

            while (pe != pe.RightBound)
            {
               // Siblings with no Value, such as categories, keep their current enabled state.
               if (pe.Property.Value != null)
               {
                  // enable / disable properties.
                  EnableProperty(pe, !pe.Property.Value.ReadOnly);
               }
               pe.MoveNext();
            }

            // A CellCount edit re-assigns the same object through ResetSelectedObject so the
            // property set is rebuilt while expansion and selection are kept.
            bool cellCountIsChanged = (e.PropertyEnum.Property.Name == "CellCount");
            if (cellCountIsChanged)
            {
               ResetSelectedObject (SelectedObject);
            }        
         }
         finally
         {
            EndUpdate();
            this.Refresh ();
         }
      }

      protected override void OnLeave(EventArgs e)
      {
         base.OnLeave (e);

         _activated = false;
      }

      /// <remarks>
      /// This is done to set the propery _activated as
      /// true when control is entered.
      /// </remarks>
      protected override void OnEnter(EventArgs e)
      {
         base.OnEnter (e);

         _activated = true;
      }

      /// <summary>
      /// Calls OnF4 on the captured editor to open the TapeWidth drop-down, but only if an editor
      /// was captured and the grid has focus. The editor is released afterwards in every case, so
      /// each capture fires at most once.
      /// </summary>
      protected override void OnPropertySelected(PropertySelectedEventArgs e)
      {
         base.OnPropertySelected (e);

         if (e.PropertyEnum.Property.Name == "TapeWidth" &&
             _tapeWidthInPlaceCtrl != null &&
            _activated)
         {
            _tapeWidthInPlaceCtrl.OnF4();
         }

         CloseTapeWidthInPlaceCtrl();
      }

      //==========================================================================
      // Resets the current grid to a new object. This method will
      // make sure that the new object has same type as previous one.
      //==========================================================================
      public virtual void ResetSelectedObject(Object selObj)
      {
            // Defaults to redraw true, so the swap is batched and refreshed.
            ResetSelectedObject(selObj, true);
      }

      /// <summary>
      /// With no current object, selObj is just assigned and no state is saved or restored.
      /// Otherwise the state is saved, parentProps is cleared, selObj is assigned and the state is
      /// restored. When redraw is false, no BeginUpdate, EndUpdate or Refresh happens here.
      /// </summary>
      public virtual void ResetSelectedObject(Object selObj, bool redraw)
      {
         if (SelectedObject == null)
         {
            SelectedObject = selObj;
            return;
         }

            if (redraw) BeginUpdate();

         try
         {
            // The snapshot must be taken from the old properties before SelectedObject is
            // replaced.
            _current_state.SaveRhinoProGridState(FirstProperty);
               if (this.DrawManager is RhinoProGridDrawManager)
               {
                  (this.DrawManager as RhinoProGridDrawManager).parentProps.Clear();
               }

            // selObj must not be null here, because GetType is called on it. Only a same-type swap
            // gets the pass that gives BooleanConverter properties the registered checkbox feel
            // and a checkbox look.
            if (selObj.GetType() == SelectedObject.GetType())
            {
               SelectedObject = selObj;

               PropertyEnumerator pe = FirstProperty;

               while (pe != pe.RightBound)
               {
                  if ((pe.Property.Value != null) && (pe.Property.Value.TypeConverter is BooleanConverter))
                  {
                     pe.Property.Feel = GetRegisteredFeel("checkbox");
                     pe.Property.Look = new PropertyCheckboxLook();
                  }

                  pe.MoveNext();
               }
            }
            else
            {
               SelectedObject = selObj;
            }

            // The restore walks the new FirstProperty and matches by identity, not position, so
            // properties that moved keep their flags.
            _current_state.RestoreRhinoProGridState(this, FirstProperty);
         }
         finally
         {
               if (redraw)
               {
                  EndUpdate();
                  this.Refresh();   
               }
         }

      }
      //==========================================================================

      //==========================================================================
      // Update the CellImagePropertyReadOnly status.
      //==========================================================================
      public void UpdateCellImagePropReadOnlyStatus(bool status)
      {
         // Sets ReadOnly on the value of the first property named CellImage. If that property has
         // no value, or no property has that name, nothing changes.
         PropertyEnumerator pe = FirstProperty;

         while (pe != pe.RightBound)
         {
            if (pe.Property.Name == "CellImage")
            {
               if (pe.Property.Value == null)
                  break;

               pe.Property.Value.ReadOnly = status;
               return;
            }

            pe.MoveNext();
         }
      }
      //==========================================================================
   }

   /// <summary>
   /// Holds one snapshot between Save and Restore. _stateChanged makes each Restore use the
   /// snapshot up once, so a second Restore with no Save in between does nothing.
   /// </summary>
   public class RhinoProGridState
   {
      private bool           _stateChanged;
      private RhinoPropCollection _propsInfoColl;
      /// <summary>
      /// Copy of the property seen as selected during Save, compared by equality in Restore.
      /// </summary>
      private RhinoPropInfo  _selectedProp;

      public RhinoProGridState()
      {
         _propsInfoColl = new RhinoPropCollection();
         _stateChanged = false;
      }
      

      /// <summary>
      /// Name of the saved selection as given by RhinoPropInfo.Name, or an empty string when there
      /// is none.
      /// </summary>
      public string SelectedProp
      {
         get
         {
            if (_selectedProp != null)
               return _selectedProp.Name;

            return string.Empty;
         }
      }

      public bool IsAnyPropSelected
      {
         get
         {
            return (_selectedProp != null);
         }
      }

      /// <summary>
      /// Clears the previous list, then records identity and expanded flag for each property from
      /// childProp to its right bound. Returns this so calls can be chained.
      /// </summary>
      public RhinoProGridState SaveRhinoProGridState(PropertyEnumerator childProp)
      {
         _propsInfoColl.Clear ();

         while (childProp != childProp.RightBound)
         {
            RhinoPropInfo prop = new RhinoPropInfo (
                                       childProp.Property.GetType (),
                                       childProp.Property.Name,
                                       childProp.Property.DisplayName,
                                       childProp.Property.Id);
            
            prop._expanded = childProp.Property.Expanded;
            _propsInfoColl.Add(prop);

            if (childProp.Property.Selected)
            {
               _selectedProp = new RhinoPropInfo (
                                       childProp.Property.GetType (),
                                       childProp.Property.Name,
                                       childProp.Property.DisplayName,
                                       childProp.Property.Id);
               _selectedProp._expanded = childProp.Property.Expanded;
               _selectedProp._selected = true;
            }

            childProp.MoveNext();
         }

         _stateChanged = true;

         return this;
      }

      /// <summary>
      /// Each current property gets the expanded flag of an equal saved entry, and a property with
      /// no match is expanded. For example, if Font was saved collapsed and the new object adds
      /// Border, Font stays collapsed and Border opens.
      /// </summary>
      public void RestoreRhinoProGridState(RhinoProGrid control, PropertyEnumerator childProp)
      {
         if (!_stateChanged)
            return;

         while (childProp != childProp.RightBound)
         {
            RhinoPropInfo prop = new RhinoPropInfo (
                                        childProp.Property.GetType(),
                                        childProp.Property.Name,
                                        childProp.Property.DisplayName,
                                        childProp.Property.Id);

            int index = _propsInfoColl.IndexOf (prop);

            if (index >= 0)
            {
               RhinoPropInfo propInfo = (RhinoPropInfo) _propsInfoColl[index];
               if (propInfo != null)
               {
                  control.ExpandProperty (childProp, propInfo._expanded);
               }
            }
            else
            {
               control.ExpandProperty (childProp, true);
            }

            // Reselects the property matching the saved selection only if it is visible, has a
            // non-empty name and the grid has focus. TapeWidth is never reselected here.
            if (_selectedProp != null && _selectedProp.Equals (prop) 
                && childProp.Property.Visible && childProp.Property.Name != string.Empty
                && control.IsActive && childProp.Property.Name != "TapeWidth")
            {
               control.SelectProperty (childProp);
            }
            childProp.MoveNext();
         }

         _stateChanged = false;
      }
   }

   /// <summary>
   /// Stores the required information to restore a prop
   /// upon refresh of the grid.
   /// </summary>
   public class RhinoPropInfo : IEquatable<RhinoPropInfo>
   {
      /// <summary>
      /// Public fields read directly by RhinoProGridState; only the first four and _type take part
      /// in equality.
      /// </summary>
      public string     _name;
      public string     _displayName;
      public int        _id;
      public bool       _expanded;
      public bool       _selected;
      public Type       _type;

      /// <summary>
      /// New entries start expanded and not selected.
      /// </summary>
      public RhinoPropInfo (Type type, string name, string displayName, int id)
      {
         _type = type;
         _name = name;
         _displayName = displayName;
         _id = id;
         _expanded = true;
         _selected = false;
      }

      #region IEquatable<RhinoPropInfo> Members

      /// <summary>
      /// Identity is type, name, display name and id. Expanded and selected are ignored, so an
      /// entry built fresh in Restore can match a saved one.
      /// </summary>
      public bool Equals(RhinoPropInfo other)
      {
         if ((other._type == _type)
             && other._name == _name
             && other._displayName == _displayName
             && other._id == _id
            )
            return true;
         else
            return false;
      }

      #endregion

      /// <summary>
      /// Root categories are named by display name and other properties by name; a null value gives
      /// an empty string.
      /// </summary>
      public string Name
      {
         get
         {
            if (_type == typeof(RootCategory))
            {
               if (_displayName == null)
               {
                  return string.Empty;
               }
               return _displayName;
            }


            if (_name == null)
            {
               return string.Empty;
            }
            else
            {
               return _name;
            }
         }
      }
   }

   /// <summary>
   /// Custom collection for the properties information.
   /// </summary>
   public class RhinoPropCollection : IList
   {
      /// <summary>
      /// Capacity is the array length, and the live entries are the first _count slots.
      /// </summary>
      private RhinoPropInfo[]   _collection;
      private int             _count;

      public RhinoPropCollection ()
      {
         _collection = new RhinoPropInfo[10];
         _count = 0;
      }

      public bool IsFixedSize { get { return false; } }
      public bool IsReadOnly { get { return false; } }

      public void Clear ()
      {
         _collection = new RhinoPropInfo[10];
         _count = 0;
      }

      /// <summary>
      /// Bounds are checked against capacity, not Count, so an index past Count but inside the
      /// array returns null.
      /// </summary>
      public Object this[int index]
      {
         get
         {
            if (index < 0 || index >= _collection.Length)
            {
               throw new IndexOutOfRangeException("index");
            }

            return _collection[index];
         }
         set
         {
            if (index < 0 || index >= _collection.Length)
            {
               throw new IndexOutOfRangeException("index");
            }

            _collection[index] = (RhinoPropInfo) value;
         }
      }

      /// <summary>
      /// Linear scan of live entries with RhinoPropInfo.Equals; an argument of any other type gives
      /// false.
      /// </summary>
      public bool Contains(Object propInfo)
      {
         RhinoPropInfo other = propInfo as RhinoPropInfo;

         if (other != null)
         {
            for (int i = 0; i < _count; i++)
            {
               if (_collection[i].Equals (other))
                  return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Same scan as Contains, returning the first matching slot or -1.
      /// </summary>
      public int IndexOf(Object propInfo)
      {
         RhinoPropInfo other = propInfo as RhinoPropInfo;

         if (other != null)
         {
            for (int i = 0; i < _count; i++)
            {
               if (_collection[i].Equals (other))
                  return i;
            }
         }

         return -1;
      }

      /// <summary>
      /// Copies every slot, empty ones included, into an array that is elementsToAdd longer.
      /// </summary>
      private void Resize(int elementsToAdd)
      {
         int newSize = _collection.Length + elementsToAdd;

         RhinoPropInfo[] bigger_collection = new RhinoPropInfo[newSize];
         for(int i = 0;i < _collection.Length;i++)
         {
            bigger_collection[i] = _collection[i];
         }
         _collection =  bigger_collection;
      }

      /// <summary>
      /// Only Add grows the list. Insert throws, and the explicit Remove and RemoveAt leave it
      /// unchanged.
      /// </summary>
      public void Insert (int index, Object propInfo)
      {
         throw new NotImplementedException ("Not implemented. Use Add method.");	
      }
      void IList.Remove (Object propInfo){  /* No implementation */  }
      void IList.RemoveAt (Int32 index){  /* No implementation */  }
      public Int32 Add (Object propInfo)
      {
         RhinoPropInfo rhinoPropInfo = propInfo as RhinoPropInfo;
         if (rhinoPropInfo == null)
         {
            throw new InvalidCastException ("Only RhinoPropInfo object is accepted.");
         }

         // The array grows by 10 once at most one free slot is left. For example, with capacity 10
         // and count 9, diff is -1, so capacity becomes 20 before slot 9 is filled.
         int diff = _count - _collection.Length;
         if (diff >= -1)
         {
            Resize (10);
         }

         _collection[_count] = rhinoPropInfo;
         _count++;

         // Returns the count after adding, so the first Add returns 1.
         return _count;
      }

      public bool IsSynchronized {  get { return false; }  }
      void ICollection.CopyTo (Array array, Int32 index)
      {
         // Copies only the live entries, starting at the given index of the target array.
         Array.Copy (_collection, 0, array, index, _count);
      }

      public Int32 Count { get { return _count; }  }
      public Object SyncRoot { get { return this; } }

      /// <summary>
      /// Yields live entries only, in the order they were added.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         for (int i = 0; i < _count; i++)
            yield return _collection[i];
      }

   }
}
