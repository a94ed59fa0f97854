using System;

namespace Opus.Control.Commons.Annotations
{
	/// <summary>
	/// Indicates that string proposed as URI
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
		public sealed class UriStringAttribute : Attribute
	{
		/// <summary>
		/// HttpVerb can only be set through the constructor. It stays null when the parameterless
		/// constructor is used.
		/// </summary>
		private readonly string _HttpVerb; // readonly

		/// <summary>
		/// Initializes a new instance of the <see cref="UriStringAttribute" /> class.
		/// </summary>
		public UriStringAttribute()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UriStringAttribute" /> class.
		/// </summary>
		/// <param name="httpVerb">The HTTP verb.</param>
		public UriStringAttribute(string httpVerb)
		{
			this._HttpVerb = httpVerb;
		}
		
		/// <summary>
		/// Gets the HTTP verb.
		/// </summary>
		/// <value>
		/// The HTTP verb.
		/// </value>
		[CanBeNull]
		public string HttpVerb
		{
			get { return _HttpVerb; }
		}
	}
}
