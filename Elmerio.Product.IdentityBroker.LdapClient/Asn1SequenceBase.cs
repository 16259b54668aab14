namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// A constructed element holding an ordered list of elements of type <typeparamref name="T"/>.
	/// </summary>
	/// <typeparam name="T">The type of the elements held.</typeparam>
	public abstract class Asn1SequenceBase<T> : Asn1Object, IEnumerable<T> where T : IAsn1Object
	{
		private readonly List<T> _Contents;

		/// <summary>
		/// Decodes the elements from content octets.
		/// </summary>
		/// <param name="tag">The tag of the sequence.</param>
		/// <param name="contents">The content octets, a run of BER elements.</param>
		protected Asn1SequenceBase(Asn1Tag tag, byte[] contents)
			: base(tag)
		{
			if (contents == null)
			{
				throw new ArgumentNullException(nameof(contents));
			}

			this._Contents = Decode(contents).ToList();
		}

		/// <summary>
		/// Constructs a sequence from elements.
		/// </summary>
		/// <param name="tag">The tag of the sequence.</param>
		/// <param name="contents">The elements, in order.</param>
		protected Asn1SequenceBase(Asn1Tag tag, IEnumerable<T> contents)
			: base(tag)
		{
			if (contents == null)
			{
				throw new ArgumentNullException(nameof(contents));
			}

			this._Contents = contents.ToList();
		}

		/// <summary>
		/// Constructs a sequence from elements.
		/// </summary>
		/// <param name="tag">The tag of the sequence.</param>
		/// <param name="contents">The elements, in order.</param>
		protected Asn1SequenceBase(Asn1Tag tag, params T[] contents)
			: this(tag, contents.AsEnumerable())
		{
		}

		/// <summary>
		/// Constructs a universal SEQUENCE from elements.
		/// </summary>
		/// <param name="contents">The elements, in order.</param>
		protected Asn1SequenceBase(params T[] contents)
			: this(Asn1Tag.Universal(16, true), contents.AsEnumerable())
		{
		}

		/// <summary>
		/// Gets the element at a position; a position past the end throws <see cref="ArgumentOutOfRangeException"/>.
		/// </summary>
		public T this[int index]
		{
			get { return this._Contents[index]; }
			set { this._Contents[index] = value; }
		}

		/// <summary>
		/// Gets the number of elements.
		/// </summary>
		public int Count => this._Contents.Count;

		/// <summary>
		/// Appends an element.
		/// </summary>
		public void Add(T item)
		{
			this._Contents.Add(item);
		}

		/// <summary>
		/// Gets the encodings of the elements, one after another.
		/// </summary>
		public override byte[] ContentBytes
		{
			get { return this._Contents.SelectMany(item => item.EncodedBytes).ToArray(); }
		}

		protected override bool IsConstructed => true;

		protected override string ValueText =>
			string.Format(LdapResources.SequenceTemplate, string.Join(LdapResources.CommaSeparator, this._Contents.Select(item => item.ToString())));

		public IEnumerator<T> GetEnumerator() => this._Contents.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => this._Contents.GetEnumerator();

		private static IEnumerable<T> Decode(byte[] contents)
		{
			var factory = new Asn1ObjectFactory();

			using (var stream = new MemoryStream(contents))
			{
				while (stream.Position < stream.Length)
				{
					var item = factory.CreateComponent(stream);

					if (item == null)
					{
						throw new InvalidDataException(LdapResources.DeserializationErrorDetectedMessage);
					}

					yield return (T)item;
				}
			}
		}
	}
}
