using System;
using System.Collections.Generic;
using System.Linq;
using GarraRen.Parsing.Raw;
namespace GarraRen
{
	using GarraRen.Parsing;

	public abstract class Provider
	{
		/// <summary>Unique identifier of provider.</summary>
		public abstract Guid Id
		{
			get;
		}

		/// <summary>Name of provider.</summary>
		public abstract string Name
		{
			get;
		}

		/// <summary>Description of provider's purpose.</summary>
		public abstract string Description
		{
			get;
		}

		/// <summary>Link of provider's home page.</summary>
		public abstract Uri HomePage
		{
			get;
		}

		/// <summary>Language of demotivators.</summary>
		public abstract string Language
		{
			get;
		}

		/// <summary>Random relative link.</summary>
		public abstract Uri GetRandomUri();

		/// <summary>Get all slides from document.</summary>
		public abstract IEnumerable<Demotywator> FindSlides(HDocument document);
	}
}
