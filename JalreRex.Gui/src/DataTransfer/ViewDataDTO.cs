using System;

namespace JalreRex.Gui.DataTransfer
{
	/// <summary>
	/// D. T. O. for transfering grid content.
	/// </summary>
	[Serializable]
	public class ViewDataDTO
	{
		private string projectSessionId;
		private string viewDescriptor;
		private object dto;
		private DataTransferOperation dataTransferOperation;

		/// <summary>
		/// For the derived DTOs (F5Dto, OpusGenioDTO), which fill their own members.
		/// </summary>
		protected ViewDataDTO()
		{
		}

		/// <summary>
		/// Creates new isntance.
		/// </summary>
		/// <param name="projectSessionId">Project session id</param>
		/// <param name="viewDescriptor">View name</param>
		/// <param name="dto">Data Transfer object</param>
		/// <param name="dataTransferOperation">Data transfer operation</param>
		public ViewDataDTO(string projectSessionId,string viewDescriptor,object dto,DataTransferOperation dataTransferOperation)
		{
			this.projectSessionId=projectSessionId;
			this.viewDescriptor=viewDescriptor;
			this.dto=dto;
			this.dataTransferOperation=dataTransferOperation;
		}

		/// <summary>
		/// Project session id
		/// </summary>
		public string ProjectSessionId { get {return projectSessionId;} private set {projectSessionId=value;} }

		/// <summary>
		/// View name
		/// </summary>
		public string ViewDescriptor { get {return viewDescriptor;} private set {viewDescriptor=value;} }

		/// <summary>
		/// Data Transfer object
		/// </summary>
		public object DataTransferObject { get {return dto;} set {dto=value;} }

		/// <summary>
		/// Data transfer operation.
		/// </summary>
		public DataTransferOperation DataTransferOperation { get {return dataTransferOperation;} private set {dataTransferOperation=value;} }

		/// <summary>
		/// Defaults to true, so confirmations are requested unless a receiver turns them off.
		/// </summary>
		private bool askForConfirmations=true;
		/// <summary>
		/// Specify when ask for confirmation of data transfer.
		/// </summary>
		public bool AskForConfirmations{ get{ return askForConfirmations;} set{ askForConfirmations=value;} }
	}
}
