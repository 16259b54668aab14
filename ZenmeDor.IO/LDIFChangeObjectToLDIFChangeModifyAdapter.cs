namespace ZenmeDor.IO
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Groups the flat attribute pairs of a modify record into modification blocks.
	/// </summary>
	public class LDIFChangeObjectToLDIFChangeModifyAdapter : IValueAdapter<ILDIFChangeModify, LDIFChangeObject>
	{
		public ILDIFChangeModify Transform(LDIFChangeObject sourceValue)
		{
			// Only records whose change type is exactly "modify" are accepted; the comparison is
			// case-sensitive.
			if (sourceValue.ChangeType != LDIFConstants.ModifyObjectChangeTypeValue)
			{
				throw new Exception(string.Format("Cannot convert a change object that is not of change type {0}", LDIFConstants.ModifyObjectChangeTypeValue));
			}

			// A closing modrdn pair ends the record's last block the way the next operation key ends a block.
			var pairEnumerator = sourceValue.LDIFPairs.Concat(new[] { new KeyValuePair<string, string>(LDIFConstants.ModRdnAttributeName, string.Empty) }).GetEnumerator();

			var modSpecList = new List<ILDIFModSpec>();
			var attrValueList = new List<ILDIFAttrvalSpec>();
			var lastTarget = string.Empty;
			var lastAttribute = string.Empty;

			while (pairEnumerator.MoveNext())
			{
				var currentPair = pairEnumerator.Current;
				// A key of add, delete, modrdn or replace starts a new block; any other key is a
				// value of the current block.
				if (LDIFConstants.AttributeModificationAttributeNames.Contains(currentPair.Key))
				{
					// A block is emitted when the next operation key arrives or the record ends,
					// and only if values were collected.
					if (attrValueList.Any())
					{
						switch (lastTarget)
						{
							case LDIFConstants.AddAttributeName:
								// The attribute name is taken from the operation pair that opened
								// the block being closed, and each block gets its own attrValueList.
								modSpecList.Add(new LDIFModSpec(LDIFModSpecType.Add, new LdapAttributeDescription(lastAttribute), attrValueList));
								break;

							case LDIFConstants.DeleteAttributeName:
								modSpecList.Add(new LDIFModSpec(LDIFModSpecType.Delete, new LdapAttributeDescription(lastAttribute), attrValueList));
								break;

							case LDIFConstants.ReplaceAttributeName:
								modSpecList.Add(new LDIFModSpec(LDIFModSpecType.Replace, new LdapAttributeDescription(lastAttribute), attrValueList));
								break;
						}
					}

					// Any lastTarget that matches no case, modrdn among them, adds no block when
					// the next operation key arrives.
					lastTarget = currentPair.Key;
					lastAttribute = currentPair.Value;
					attrValueList = new List<ILDIFAttrvalSpec>();
				}
				else
				{
					attrValueList.Add(new LDIFAttrvalSpec(new LdapAttributeDescription(currentPair.Key), new LDIFValueSpec(currentPair.Value)));
				}
			}

			return new LDIFChangeModify(new LDIFDNSpec(sourceValue.DN), modSpecList);
		}
	}
}
