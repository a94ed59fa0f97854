using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using JalreRex.Commons.Data.BusinessValidation;

namespace JalreRex.Commons.Data
{
	/// <summary> 
	/// Absract class for business objects with property change notification,
	/// bind capabilities, editting and validation included.
    /// This class must be the base business class of all bindable business classes.
	/// Inherit from this class when you need to accomplish business rules specifics to a business type. In this case you need to
	/// redefine Initialize and AddBusinessRules methods and there you write the rule methods.
	/// </summary> 
	/// <remarks>
	/// Use this class when you need to create a custom bind-able business object with
	/// specific business rules and validation support, edit state capabilities, and 
	/// generic property behaviour.
	/// </remarks>
    [Serializable]
	public abstract class BindableBusinessObject : BaseBusinessObject, INotifyPropertyChanging, INotifyPropertyChanged, IDataErrorInfo, IEditableObject
	{
		#region Fields 

		/// <summary>Occurs when a property value is changing.</summary>
		[NonSerialized]
		private PropertyChangingEventHandler PropertyChangingHandler;

		/// <summary>Occurs when a property value is changed.</summary>
		[NonSerialized]
		private PropertyChangedEventHandler PropertyChangedHandler;

		/// <summary>Keeps a list of properties names which are bindable.</summary>
		private List<string> bindableProperties;

		/// <summary>Keeps a record of properties values while the object is being edited.</summary>
		private HybridDictionary propertiesValuesCache;

		/// <summary>Handles the validation business rules of the objects.</summary>
		private ValidationRules validationRules;

		/// <summary>
		/// Current edit state. BeginEdit, CancelEdit and EndEdit are forwarded to it, and a state
		/// moves the object on by replacing this field.
		/// </summary>
		private EditStateBase currentEditObject;

		private Dictionary<EditStateKey, EditStateBase> editObjectDictionary;
		
		#endregion

		#region Properties 
		/// <summary>
		/// Determines if the object is valid. This validation is made includding the rules that are object instance specific.
		/// </summary>
		public virtual bool IsValid
		{
            get { return ValidationRules.IsValid; }
		}

        /// <summary>
        /// Get the validation rules of the business object.
		/// It is protected because it pretend only information those don't need be expossed publicly.
        /// </summary>
        protected ValidationRules ValidationRules
        {
            get
            {
                // Created on first access, so no separate setup step is needed before validating.
                if (this.validationRules == null)
                {
                    this.validationRules = new ValidationRules(this);
                }
                return this.validationRules;
            }
        }

		/// <summary>
		/// Get the broken rules collection, meaning the rules that don't validate for the current object state.
		/// </summary>
        public virtual BrokenRulesCollection BrokeRulesCollection
		{
            get { return this.ValidationRules.GetBrokenRules(); }
		}

		#endregion

		#region Methods 

		/// <summary> 
		/// Called before a property value changes.
		/// </summary> 
		/// <param name="propertyName">Name of the property changed.</param>
		protected virtual void OnPropertyChanging(string propertyName)
		{
			if(PropertyChangingHandler != null)
			{
				PropertyChangingHandler(this, new PropertyChangingEventArgs(propertyName));
			}
		}

		/// <summary> 
		/// Called after a property value changes.
		/// </summary> 
		/// <param name="propertyName">Name of the property changed.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if(PropertyChangedHandler != null)
			{
				PropertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary> 
		/// Add a specific bindable property to the list of bindable properties.
		/// </summary> 
		/// <param name="propertyName">Property to be added to the list of bindable properties.</param>
        protected void AddBindableProperty(string propertyName)
		{
			// Names are resolved by reflection during edits, so they must exactly match public
			// readable properties. They must also be writable, as CancelEdit sets them back.
			this.bindableProperties.Add(propertyName);
		}

		/// <summary> Add many bindable properties at the same time to the list of bindable properties.</summary> 
		/// <param name="propertiesNames">Properties to be added to the list of bindable properties.</param>
        protected void AddBindableProperties(string[] propertiesNames)
		{
			this.bindableProperties.AddRange(propertiesNames);
		}

		#region Methods that should be overriden

		/// <summary> Add all the static storaged business rules of the class. Put in the body all the validation rules check for the
		/// object validation. </summary> 
		/// <remarks>
		/// Use this method when you need to add validation business rules that are not object instance specific.
		/// If your class does not have instance specific rules just use this method without
		/// a specific implementation for the other "AddInstanceBusinessRules" mehtod.
		/// </remarks>
        protected virtual void AddBusinessRules()
        {
        }

		/// <summary> Add all the object instance specific business rules. Put in the body all the instacne specific validation rules check for the
		/// object validation. </summary> 
		/// <remarks>
		/// Use this method when you need to add validation business rules which are object instance specific.
		/// If your class does not have instance specific rules just use only the "AddBusinessRules" mehtod.
		/// </remarks>
		protected virtual void AddInstanceBusinessRules()
		{
		}

		/// <summary> Initialize the internal state of this object. Do not forget to call it from your own Initialize implementation.
		/// This method initializes some common objets internals. </summary> 
		protected virtual void Initialize()
		{
			// Each instance gets its own state objects, since they hold a reference back to it.
			// This must run before AddBindableProperty, AddBindableProperties or BeginEdit, which
			// rely on the fields set here.
			this.editObjectDictionary = EditStateBase.CreateEditStates(this);
			// Every object starts in Ready.
			this.currentEditObject = this.editObjectDictionary[EditStateKey.Ready];
			this.bindableProperties = new List<string>();
		}
		#endregion

		#endregion
		
		#region Implements INotifyPropertyChanging 
		/// <summary>Occurs when a property value is changing.</summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging
		{
			add { this.PropertyChangingHandler = (PropertyChangingEventHandler)Delegate.Combine(PropertyChangingHandler, value); }
			remove { this.PropertyChangingHandler = (PropertyChangingEventHandler)Delegate.Remove(PropertyChangingHandler, value); }
		}
		#endregion

		#region Implements INotifyPropertyChanged 
		/// <summary>Occurs when a property value has changed.</summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add { this.PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedHandler, value); }
			remove { this.PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedHandler, value); }
		}
		#endregion

		#region Implements IDataErrorInfo 
		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		public string Error
		{
			get
			{
				// Empty string when valid; otherwise the text of the whole broken rules
				// collection.
				if (this.IsValid == false)
				{
                    return this.ValidationRules.GetBrokenRules().ToString();
				}
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Gets the error message for the property with the given name.
		/// </summary>
		/// <param name="columnName">Name of the column.</param>
		/// <returns>String with error on column validation.</returns>
		/// <remarks>If you are going to use standard WinForms infrastructure don't muck with this method and use the columnName
		/// name as the name of the property to validate and not something that you just invented.
		/// </remarks>
		public string this[string columnName]
		{
			get
			{
				string error = string.Empty; ;
                if (this.IsValid == false)
				{
                    // Only the first broken rule for the column is reported. The result is an
                    // empty string when none applies.
                    BrokenRule brokenRule = this.ValidationRules.GetBrokenRules().GetFirstBrokenRule(columnName);
					if (brokenRule != null)
					{
						error = brokenRule.Description;
					}
				}
				return error;
			}
		}
		#endregion
		
		#region Implements IEditableObject 
        
		/// <summary> Initiates the editing of the object. Keeps the current values of the bindable
		/// properties so they can be restored by the CancelEdit method. </summary> 
		public void BeginEdit()
		{
			this.currentEditObject.OnBeginEdit();
		}

		/// <summary> Cancels editing of the object. Copies all objects values from the values
		/// that were in it before the BeginEdit call. </summary> 
		public void CancelEdit() 
		{
			this.currentEditObject.OnCancelEdit();
		}

		/// <summary> Ends the editing of the object. Commits the changes made since the
		/// BeginEdit call. </summary> 
		public void EndEdit() 
		{
			this.currentEditObject.OnEndEdit();
		}
		#endregion

		#region Inner Edit Classes

		/// <summary>
		/// Cancelable and Committed are held only during a CancelEdit or EndEdit call and go back
		/// to Ready before it returns. Began lasts from BeginEdit until one of those calls.
		/// </summary>
		private enum EditStateKey
		{
			Ready = 0,
			Began = 1,
			Cancelable = 2,
			Committed = 3
		}

		[Serializable]
		private abstract class EditStateBase
		{
			protected object oObjectReference;

			public EditStateBase(BindableBusinessObject oEditableBusinessObject)
			{
				this.oObjectReference = oEditableBusinessObject;
			}

			protected abstract void SetStoredValue(PropertyInfo propInfo, object value);

			protected abstract void RestoreStoredValue(PropertyInfo propInfo, object value);

			public static Dictionary<EditStateKey, EditStateBase> CreateEditStates(object oEditableObject)
			{
				Dictionary<EditStateKey, EditStateBase> oDictionary = new Dictionary<EditStateKey, EditStateBase>();
				oDictionary.Add(EditStateKey.Ready, new ReadyEditState((BindableBusinessObject)oEditableObject));
				oDictionary.Add(EditStateKey.Began, new BeganEditState((BindableBusinessObject)oEditableObject));
				oDictionary.Add(EditStateKey.Cancelable, new CancelableEditState((BindableBusinessObject)oEditableObject));
				oDictionary.Add(EditStateKey.Committed, new CommittedEditState((BindableBusinessObject)oEditableObject));
				return oDictionary;
			}

			public virtual void OnBeginEdit() 
			{
			}

			public virtual void OnCancelEdit()
			{
			}

			public virtual void OnEndEdit()
			{
			}

			protected virtual void CaptureEditValues()
			{
				Type oType = this.oObjectReference.GetType();
                foreach (string sName in ((BindableBusinessObject)this.oObjectReference).bindableProperties)
				{
					// Each name must be a public property of the runtime type; otherwise propInfo
					// is null and GetValue throws.
					PropertyInfo propInfo = oType.GetProperty(sName);
					object oValue = propInfo.GetValue(this.oObjectReference, null);
					// The hook is chosen by the declared property type, not the runtime value.
					// Nested business objects go to SetStoredValue and plain values to
					// RestoreStoredValue, and each state gives both hooks its own meaning.
					if (this.IsBindableBusinessObject(propInfo) == true)
					{
						this.SetStoredValue(propInfo, oValue);
					}
					else
					{
						this.RestoreStoredValue(propInfo, oValue);
					}
				}
			}

			protected string GetPropertyKey(PropertyInfo oProp)
			{
				// For a property Address declared on a class Customer the key is
				// "Customer.Address". An inherited property uses the name of the class that
				// declares it.
				return  oProp.DeclaringType.Name + "." + oProp.Name;
			}

			private bool IsBindableBusinessObject(PropertyInfo propInfo)
			{
				return typeof(BindableBusinessObject).IsAssignableFrom(propInfo.PropertyType);
			}
		}

		[Serializable]
		private class ReadyEditState : EditStateBase
		{
			public ReadyEditState(BindableBusinessObject oEditableBusinessObject)
				: base(oEditableBusinessObject)
			{
			}

			/// <summary>
			/// The state is switched first so the capture runs in BeganEditState. CancelEdit and
			/// EndEdit while Ready do nothing.
			/// </summary>
			public override void OnBeginEdit()
			{
                ((BindableBusinessObject)this.oObjectReference).currentEditObject = ((BindableBusinessObject)this.oObjectReference).editObjectDictionary[EditStateKey.Began];
				((BindableBusinessObject)this.oObjectReference).currentEditObject.OnBeginEdit();
			}

			protected override void CaptureEditValues()
			{
			}

            protected override void SetStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
			}
	
            protected override void RestoreStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
			}
		}

		[Serializable]
		private class BeganEditState : EditStateBase
		{
			public BeganEditState( BindableBusinessObject oEditableBusinessObject )
				: base( oEditableBusinessObject )
			{
			}

			public override void OnBeginEdit() 
			{
                // The cache is created once and then reused; a commit or a cancel only clears it.
                if (((BindableBusinessObject)this.oObjectReference).propertiesValuesCache == null)
                {
					((BindableBusinessObject)this.oObjectReference).propertiesValuesCache = new HybridDictionary();
				}
				this.CaptureEditValues();
			}

			public override void OnCancelEdit()
			{
                ((BindableBusinessObject)this.oObjectReference).currentEditObject = ((BindableBusinessObject)this.oObjectReference).editObjectDictionary[EditStateKey.Cancelable];
				((BindableBusinessObject)this.oObjectReference).currentEditObject.OnCancelEdit();
			}
	
			public override void OnEndEdit()
			{
                ((BindableBusinessObject)this.oObjectReference).currentEditObject = ((BindableBusinessObject)this.oObjectReference).editObjectDictionary[EditStateKey.Committed];
				((BindableBusinessObject)this.oObjectReference).currentEditObject.OnEndEdit();
			}

			protected override void SetStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
				// A non-null nested object keeps its own snapshot through its BeginEdit. A null
				// one is recorded under its key so CancelEdit can put null back.
				if (value != null)
				{
					((BindableBusinessObject)value).BeginEdit();
				}
				else if (((BindableBusinessObject)this.oObjectReference).propertiesValuesCache.Contains(this.GetPropertyKey(propInfo)) == false)
				{
					((BindableBusinessObject)this.oObjectReference).propertiesValuesCache.Add(this.GetPropertyKey(propInfo), null);
				}
			}

			protected override void RestoreStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
				// HybridDictionary.Add throws ArgumentException for a key that is already present.
				// Swallowing it keeps the value taken at the first BeginEdit when BeginEdit is
				// called again or a name is listed twice.
				try
				{
					((BindableBusinessObject)this.oObjectReference).propertiesValuesCache.Add(this.GetPropertyKey(propInfo), value);
				}
				catch (ArgumentException)
				{
				}
			}
		}

		[Serializable]
		private class CancelableEditState : EditStateBase
		{
			public CancelableEditState(BindableBusinessObject oEditableBusinessObject)
				: base(oEditableBusinessObject)
			{
			}

			public override void OnCancelEdit()
			{
				this.CaptureEditValues();
				((BindableBusinessObject)this.oObjectReference).propertiesValuesCache.Clear();
                ((BindableBusinessObject)this.oObjectReference).currentEditObject = ((BindableBusinessObject)this.oObjectReference).editObjectDictionary[EditStateKey.Ready];
			}

			protected override void SetStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
                // A key here means the property was null at BeginEdit. The property is set back to
                // null, and an object assigned since is dropped without its own CancelEdit.
                if (((BindableBusinessObject)this.oObjectReference).propertiesValuesCache.Contains(this.GetPropertyKey(propInfo)))
				{
					propInfo.SetValue(this.oObjectReference, null, null);
				}
				else if (value != null)
				{
					((BindableBusinessObject)value).CancelEdit();
				}
			}

			protected override void RestoreStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
				// Reads the value captured by BeganEditState under the same key, so the property
				// needs a public setter.
				propInfo.SetValue(this.oObjectReference, ((BindableBusinessObject)this.oObjectReference).propertiesValuesCache[this.GetPropertyKey(propInfo)], null);
			}
		}
		
		[Serializable]
		private class CommittedEditState : EditStateBase
		{
			public CommittedEditState(BindableBusinessObject oEditableBusinessObject)
				: base(oEditableBusinessObject)
			{
			}

			public override void OnEndEdit()
			{
				// Nested objects get EndEdit, and plain values already hold the edits. Clearing
				// the cache afterwards makes the next BeginEdit take a fresh snapshot.
				this.CaptureEditValues();
				((BindableBusinessObject)this.oObjectReference).propertiesValuesCache.Clear();
                ((BindableBusinessObject)this.oObjectReference).currentEditObject = ((BindableBusinessObject)this.oObjectReference).editObjectDictionary[EditStateKey.Ready];
			}

			protected override void SetStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
				if (value != null)
				{
					((BindableBusinessObject)value).EndEdit();
				}
			}

			protected override void RestoreStoredValue(System.Reflection.PropertyInfo propInfo, object value)
			{
			}
		}
        #endregion
	}
}
