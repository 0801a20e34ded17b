/*
 * Entity for the ControlItem table as read through LegacyDynDataDbContext. KeyProperty is the
 * primary key itself, alongside ten generic strings and two password strings, each limited to 255
 * characters. There is no Id column, so each key has at most one row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace OutlookSyncDb.SynchronizeProfile
{
		[Table("ControlItem")]
		public class LegacyControlItem
		{
			[Key]
			[StringLength(255)]
			public string KeyProperty { get; set; }

			[StringLength(255)]
			public string Property1 { get; set; }

			[StringLength(255)]
			public string Property2 { get; set; }

			[StringLength(255)]
			public string Property3 { get; set; }

			[StringLength(255)]
			public string Property4 { get; set; }

			[StringLength(255)]
			public string Property5 { get; set; }

			[StringLength(255)]
			public string Property6 { get; set; }

			[StringLength(255)]
			public string Property7 { get; set; }

			[StringLength(255)]
			public string Property8 { get; set; }

			[StringLength(255)]
			public string Property9 { get; set; }

			[StringLength(255)]
			public string Property10 { get; set; }

			[StringLength(255)]
			public string Password1 { get; set; }

			[StringLength(255)]
			public string Password2 { get; set; }
	}	
}
