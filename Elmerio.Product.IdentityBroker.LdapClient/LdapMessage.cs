/*
 * Wraps an ASN.1 sequence as an LDAP message made of a message id, an operation and an optional
 * controls element. The message is either built for sending or converted from a sequence already
 * read. Accessors read from that sequence by position, and encoding is delegated to it.
 */
namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class LdapMessage : IAsn1Object
	{
		private LdapMessage(Asn1Sequence sequence)
		{
			this._Sequence = sequence;
		}

		public LdapMessage(int messageId, IAsn1Object operation, IEnumerable<IControl> controls)
		{
			if (controls == null)
			{
				throw new ArgumentException(nameof(controls));
			}

			var list = controls.ToList();

			// With no controls the sequence has two elements; otherwise the controls go in a third
			// element tagged context 0.
			this._Sequence = list.Count == 0
				? new Asn1Sequence((Asn1Integer) (long) messageId, operation)
				: new Asn1Sequence((Asn1Integer) (long) messageId, operation, new Asn1Sequence(Asn1Tag.Context(0, false), list));
		}

		// Convert from Asn1Sequence
		public static implicit operator LdapMessage(Asn1Sequence sequence)
		{
			return new LdapMessage(sequence);
		}

		public int MessageId => (int) ((Asn1Integer) this._Sequence[0]).Value;

		public IAsn1Object Operation => this._Sequence[1];

		public IEnumerable<IControl> Controls
		{
			get
			{
				// A third element, when present, is reparsed from its content bytes and each inner
				// sequence is converted to a Control.
				if (this._Sequence.Count >= 3)
				{
					var controls =
						from Asn1Sequence control
						in new Asn1Sequence(this._Sequence[2].ContentBytes)
						select (Control)control;

					return controls;
				}
				else
				{
					return Enumerable.Empty<IControl>();
				}
			}
		}

		public Asn1Tag Tag
		{
			get => this._Sequence.Tag;
			set => this._Sequence.Tag = value;
		}

		public byte[] EncodedBytes => this._Sequence.EncodedBytes;

		public byte[] ContentBytes => this._Sequence.ContentBytes;

		public string ObjectTypeName => LdapResources.LdapMessageObjectTypeName;

		public override string ToString() => this._Sequence.ToString();

		private readonly Asn1Sequence _Sequence;
	}
}
