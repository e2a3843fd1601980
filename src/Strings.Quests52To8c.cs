public static partial class Strings
{
	public static partial class Quests
	{
		/// <summary>
		/// A static, read-only property with no backing field. Each read calls Strings.Get with a
		/// fixed key and returns that result, so nothing is stored in this class between reads. The
		/// name comes from the key mechanically. For example,
		/// "Quests/52fb4092-0234-4612-b746-b018754acc2a_Answer" loses its "Quests/" prefix, has
		/// each hyphen swapped for an underscore and gains a leading underscore. A C# identifier
		/// cannot start with a digit or contain a hyphen, which is why both changes are needed.
		/// </summary>
		public static string _52fb4092_0234_4612_b746_b018754acc2a_Answer
		{
			get
			{
				// Only this literal decides which entry is requested, because the property name
				// plays no part at run time. Renaming the property leaves the lookup unchanged,
				// while editing the literal changes what is read.
				return Strings.Get("Quests/52fb4092-0234-4612-b746-b018754acc2a_Answer");
			}
		}

		/// <summary>
		/// Follows the same pattern with the Text suffix. Dropping "Quests/" from the key, turning
		/// the four hyphens into underscores and prefixing "_" yields exactly this identifier.
		/// </summary>
		public static string _53e73162_168f_4da7_b08c_73e431582f8f_Text
		{
			get
			{
				// The getter has no try/catch, so any exception thrown inside Strings.Get passes
				// straight to the caller of this property.
				return Strings.Get("Quests/53e73162-168f-4da7-b08c-73e431582f8f_Text");
			}
		}

		/// <summary>
		/// The same id appears here with Answer and on the next property with Text. The two keys
		/// differ only in their suffix, and each getter performs its own lookup.
		/// </summary>
		public static string _5426e1c4_c4f7_46cf_b835_5af3537a38bd_Answer
		{
			get
			{
				// Changing this Answer key has no effect on the Text property for the same id,
				// since neither getter reads the other.
				return Strings.Get("Quests/5426e1c4-c4f7-46cf-b835-5af3537a38bd_Answer");
			}
		}

		/// <summary>
		/// Within one id, the Answer member comes before the Text member. This follows the
		/// alphabetical order of the suffixes, which the whole listing keeps.
		/// </summary>
		public static string _5426e1c4_c4f7_46cf_b835_5af3537a38bd_Text
		{
			get
			{
				return Strings.Get("Quests/5426e1c4-c4f7-46cf-b835-5af3537a38bd_Text");
			}
		}

		/// <summary>
		/// Every access reruns the lookup, so a caller that reads this several times in one frame
		/// makes several calls to Strings.Get. To do a single lookup, the caller has to keep the
		/// returned string itself.
		/// </summary>
		public static string _54ed00df_1702_4626_b250_e7f79242aa5f_Text
		{
			get
			{
				return Strings.Get("Quests/54ed00df-1702-4626-b250-e7f79242aa5f_Text");
			}
		}

		/// <summary>
		/// Callers reach this as Strings.Quests._55aac4d7_d602_491f_a4b7_4c5c9c580fa8_Answer
		/// because Quests is nested inside Strings. Both classes are static, so no instance is
		/// needed or possible.
		/// </summary>
		public static string _55aac4d7_d602_491f_a4b7_4c5c9c580fa8_Answer
		{
			get
			{
				// The getter adds no formatting, trimming or fallback of its own. Whatever
				// Strings.Get returns, including null, reaches the caller unchanged.
				return Strings.Get("Quests/55aac4d7-d602-491f-a4b7-4c5c9c580fa8_Answer");
			}
		}

		public static string _55aac4d7_d602_491f_a4b7_4c5c9c580fa8_Text
		{
			get
			{
				return Strings.Get("Quests/55aac4d7-d602-491f-a4b7-4c5c9c580fa8_Text");
			}
		}

		/// <summary>
		/// Description and Name form another suffix pair for one id. Alphabetical suffix order puts
		/// Description first, just as Answer precedes Text.
		/// </summary>
		public static string _59a828a8_ccd0_4282_b0f9_158147aa3493_Description
		{
			get
			{
				// Traced: "Quests/59a828a8-ccd0-4282-b0f9-158147aa3493_Description" minus
				// "Quests/", with hyphens turned into underscores and "_" added in front, gives
				// this property's name.
				return Strings.Get("Quests/59a828a8-ccd0-4282-b0f9-158147aa3493_Description");
			}
		}

		public static string _59a828a8_ccd0_4282_b0f9_158147aa3493_Name
		{
			get
			{
				// The Name key shares its id with the Description key above. A change to that id
				// must therefore be made in both literals and both property names to keep the pair
				// aligned.
				return Strings.Get("Quests/59a828a8-ccd0-4282-b0f9-158147aa3493_Name");
			}
		}

		/// <summary>
		/// This id has a Text member only. Its getter depends on no Answer, Name or Description
		/// key.
		/// </summary>
		public static string _5b9e5ce4_f58a_42e1_8f53_7e94c7123915_Text
		{
			get
			{
				return Strings.Get("Quests/5b9e5ce4-f58a-42e1-8f53-7e94c7123915_Text");
			}
		}

		public static string _5be10b86_a682_476a_938e_2be9d2fa89c7_Text
		{
			get
			{
				return Strings.Get("Quests/5be10b86-a682-476a-938e-2be9d2fa89c7_Text");
			}
		}

		/// <summary>
		/// Properties are ordered by id, compared character by character. 5c3388ff sorts before
		/// 5c7c6019 because at the third character '3' is lower than '7'. A new member keeps the
		/// listing searchable if it is inserted at its sorted position.
		/// </summary>
		public static string _5c3388ff_8c97_4ac3_9e81_f349a6d9e0cc_Answer
		{
			get
			{
				return Strings.Get("Quests/5c3388ff-8c97-4ac3-9e81-f349a6d9e0cc_Answer");
			}
		}

		public static string _5c3388ff_8c97_4ac3_9e81_f349a6d9e0cc_Text
		{
			get
			{
				// Identical in shape to the Answer getter above, differing only in the suffix of
				// its key.
				return Strings.Get("Quests/5c3388ff-8c97-4ac3-9e81-f349a6d9e0cc_Text");
			}
		}

		public static string _5c7c6019_263c_49a2_874d_88736253a6ce_Text
		{
			get
			{
				return Strings.Get("Quests/5c7c6019-263c-49a2-874d-88736253a6ce_Text");
			}
		}

		/// <summary>
		/// Both classes are declared partial, so further members of Strings.Quests may be declared
		/// in other partial declarations. The C# compiler rejects two members with the same name
		/// across them.
		/// </summary>
		public static string _5cbf36cf_7c5e_48ce_afc7_e50980a09190_Answer
		{
			get
			{
				return Strings.Get("Quests/5cbf36cf-7c5e-48ce-afc7-e50980a09190_Answer");
			}
		}

		public static string _5cbf36cf_7c5e_48ce_afc7_e50980a09190_Text
		{
			get
			{
				return Strings.Get("Quests/5cbf36cf-7c5e-48ce-afc7-e50980a09190_Text");
			}
		}

		/// <summary>
		/// Another Answer/Text pair. A caller needing both strings makes two separate lookups, one
		/// per property.
		/// </summary>
		public static string _5d261f4f_d518_4250_9e88_3d6192944d1f_Answer
		{
			get
			{
				return Strings.Get("Quests/5d261f4f-d518-4250-9e88-3d6192944d1f_Answer");
			}
		}

		public static string _5d261f4f_d518_4250_9e88_3d6192944d1f_Text
		{
			get
			{
				return Strings.Get("Quests/5d261f4f-d518-4250-9e88-3d6192944d1f_Text");
			}
		}

		/// <summary>
		/// The hex digits in the name keep the exact lowercase form they have in the key, so the
		/// name can be turned back into the key without any change of case.
		/// </summary>
		public static string _5e2e35fe_e578_49af_be37_43b0f7a0ec71_Text
		{
			get
			{
				return Strings.Get("Quests/5e2e35fe-e578-49af-be37-43b0f7a0ec71_Text");
			}
		}

		/// <summary>
		/// Answer and Text for 5e614f60 follow each other, in keeping with the ordering rule of id
		/// first and suffix second.
		/// </summary>
		public static string _5e614f60_4219_4a9f_ae32_6726b503c4dd_Answer
		{
			get
			{
				return Strings.Get("Quests/5e614f60-4219-4a9f-ae32-6726b503c4dd_Answer");
			}
		}

		public static string _5e614f60_4219_4a9f_ae32_6726b503c4dd_Text
		{
			get
			{
				return Strings.Get("Quests/5e614f60-4219-4a9f-ae32-6726b503c4dd_Text");
			}
		}

		public static string _5e9b99b2_e707_4aea_b430_ae6310a710cb_Text
		{
			get
			{
				return Strings.Get("Quests/5e9b99b2-e707-4aea-b430-ae6310a710cb_Text");
			}
		}

		/// <summary>
		/// Its getter reads only its own Answer key and needs no Text entry for the same id.
		/// </summary>
		public static string _5ecd540c_cfbd_408e_9cdb_535faaf4bcfd_Answer
		{
			get
			{
				return Strings.Get("Quests/5ecd540c-cfbd-408e-9cdb-535faaf4bcfd_Answer");
			}
		}

		/// <summary>
		/// 5ecd540c sorts before 5f8e8e2e because the second characters differ, with 'e' below 'f'.
		/// That is why this property follows the previous one.
		/// </summary>
		public static string _5f8e8e2e_77ae_414a_8b0d_1cf3e1424b3b_Answer
		{
			get
			{
				return Strings.Get("Quests/5f8e8e2e-77ae-414a-8b0d-1cf3e1424b3b_Answer");
			}
		}

		/// <summary>
		/// A leading '6' follows a leading '5', so the ids starting with 6 begin here. The
		/// comparison is plain character order over the hex digits.
		/// </summary>
		public static string _601ab43e_8e67_4a5b_8747_85be6fbf7b35_Text
		{
			get
			{
				return Strings.Get("Quests/601ab43e-8e67-4a5b-8747-85be6fbf7b35_Text");
			}
		}

		public static string _60b0740f_cdf4_45e4_b6b2_edd10694b431_Text
		{
			get
			{
				return Strings.Get("Quests/60b0740f-cdf4-45e4-b6b2-edd10694b431_Text");
			}
		}
		/// <summary>
		/// Follows straight after the previous property with no blank line between. The order still
		/// holds, since 60b0740f sorts before 60bda974 because '0' is below 'd' at the fourth
		/// character.
		/// </summary>
		public static string _60bda974_ddaa_44a0_8c17_e864747a0b7a_Answer
		{
			get
			{
				return Strings.Get("Quests/60bda974-ddaa-44a0-8c17-e864747a0b7a_Answer");
			}
		}

		public static string _610a179b_b6a8_4067_8db2_65d376afa6d2_Text
		{
			get
			{
				return Strings.Get("Quests/610a179b-b6a8-4067-8db2-65d376afa6d2_Text");
			}
		}

		public static string _61b3610f_93dd_4ae3_8784_7986aaf15396_Text
		{
			get
			{
				return Strings.Get("Quests/61b3610f-93dd-4ae3-8784-7986aaf15396_Text");
			}
		}

		/// <summary>
		/// Description/Name pair for id 61cd82d8. Description is listed first by suffix order.
		/// </summary>
		public static string _61cd82d8_b01e_4786_80fc_fd66d5740624_Description
		{
			get
			{
				return Strings.Get("Quests/61cd82d8-b01e-4786-80fc-fd66d5740624_Description");
			}
		}

		public static string _61cd82d8_b01e_4786_80fc_fd66d5740624_Name
		{
			get
			{
				// Returns whatever Strings.Get gives for the Name key of this id. No value from
				// the Description getter above is reused.
				return Strings.Get("Quests/61cd82d8-b01e-4786-80fc-fd66d5740624_Name");
			}
		}

		public static string _61f9631d_3e05_4c99_b77a_04df781d957c_Text
		{
			get
			{
				return Strings.Get("Quests/61f9631d-3e05-4c99-b77a-04df781d957c_Text");
			}
		}

		/// <summary>
		/// Answer/Text pair for 62e09c5f, two independent static lookups.
		/// </summary>
		public static string _62e09c5f_df72_4095_8e8e_72c75bc66d3b_Answer
		{
			get
			{
				return Strings.Get("Quests/62e09c5f-df72-4095-8e8e-72c75bc66d3b_Answer");
			}
		}

		public static string _62e09c5f_df72_4095_8e8e_72c75bc66d3b_Text
		{
			get
			{
				return Strings.Get("Quests/62e09c5f-df72-4095-8e8e-72c75bc66d3b_Text");
			}
		}

		public static string _630f199f_3ba4_4433_bdfe_d845dbb506df_Text
		{
			get
			{
				return Strings.Get("Quests/630f199f-3ba4-4433-bdfe-d845dbb506df_Text");
			}
		}

		public static string _632911d4_8f9e_445f_b648_4288d161edd2_Text
		{
			get
			{
				return Strings.Get("Quests/632911d4-8f9e-445f-b648-4288d161edd2_Text");
			}
		}

		/// <summary>
		/// An Answer member whose getter stands alone, reading one fixed key.
		/// </summary>
		public static string _63b20620_a905_428d_b61d_50a1aae49586_Answer
		{
			get
			{
				return Strings.Get("Quests/63b20620-a905-428d-b61d-50a1aae49586_Answer");
			}
		}

		/// <summary>
		/// Traced: the key "Quests/64d4e9a6-4c01-48ee-a5c6-b9acfb7ed775_Description" maps to this
		/// name by removing the prefix, swapping the four hyphens and prepending "_".
		/// </summary>
		public static string _64d4e9a6_4c01_48ee_a5c6_b9acfb7ed775_Description
		{
			get
			{
				return Strings.Get("Quests/64d4e9a6-4c01-48ee-a5c6-b9acfb7ed775_Description");
			}
		}

		public static string _64d4e9a6_4c01_48ee_a5c6_b9acfb7ed775_Name
		{
			get
			{
				return Strings.Get("Quests/64d4e9a6-4c01-48ee-a5c6-b9acfb7ed775_Name");
			}
		}

		public static string _65afab5d_cdc1_4b7d_912f_1fecd015a9d6_Answer
		{
			get
			{
				return Strings.Get("Quests/65afab5d-cdc1-4b7d-912f-1fecd015a9d6_Answer");
			}
		}

		public static string _65d14e34_a2d9_4b0f_bb9f_fdf7c91b9ef0_Answer
		{
			get
			{
				return Strings.Get("Quests/65d14e34-a2d9-4b0f-bb9f-fdf7c91b9ef0_Answer");
			}
		}

		/// <summary>
		/// Like the others, this getter takes no arguments and touches no shared state. Its result
		/// depends only on what Strings.Get returns for the literal at the time of the call.
		/// </summary>
		public static string _6662c10b_58d1_4a2a_b4a8_cd950d25f626_Answer
		{
			get
			{
				return Strings.Get("Quests/6662c10b-58d1-4a2a-b4a8-cd950d25f626_Answer");
			}
		}

		public static string _66af3c7b_f8ff_442d_85d5_0179edf8d4b3_Text
		{
			get
			{
				return Strings.Get("Quests/66af3c7b-f8ff-442d-85d5-0179edf8d4b3_Text");
			}
		}

		public static string _674919a7_c849_434b_a777_a8684c6a4955_Answer
		{
			get
			{
				return Strings.Get("Quests/674919a7-c849-434b-a777-a8684c6a4955_Answer");
			}
		}

		public static string _674919a7_c849_434b_a777_a8684c6a4955_Text
		{
			get
			{
				return Strings.Get("Quests/674919a7-c849-434b-a777-a8684c6a4955_Text");
			}
		}

		/// <summary>
		/// For 67b70830, Answer precedes Text. 67b70830 sorts before 67b95db8 because '7' is below
		/// '9' at the fourth character.
		/// </summary>
		public static string _67b70830_8ff0_4d82_ba2e_bb54799b5058_Answer
		{
			get
			{
				return Strings.Get("Quests/67b70830-8ff0-4d82-ba2e-bb54799b5058_Answer");
			}
		}

		public static string _67b70830_8ff0_4d82_ba2e_bb54799b5058_Text
		{
			get
			{
				return Strings.Get("Quests/67b70830-8ff0-4d82-ba2e-bb54799b5058_Text");
			}
		}

		public static string _67b95db8_0753_4a5b_b73d_f411821e258c_Text
		{
			get
			{
				return Strings.Get("Quests/67b95db8-0753-4a5b-b73d-f411821e258c_Text");
			}
		}

		public static string _67f10f88_770b_420e_8249_2fe1f4ed01d8_Answer
		{
			get
			{
				return Strings.Get("Quests/67f10f88-770b-420e-8249-2fe1f4ed01d8_Answer");
			}
		}

		public static string _67f10f88_770b_420e_8249_2fe1f4ed01d8_Text
		{
			get
			{
				return Strings.Get("Quests/67f10f88-770b-420e-8249-2fe1f4ed01d8_Text");
			}
		}

		public static string _685aa611_059b_4a0f_b18b_1447ffa9b610_Text
		{
			get
			{
				return Strings.Get("Quests/685aa611-059b-4a0f-b18b-1447ffa9b610_Text");
			}
		}

		public static string _69775edc_e045_49c8_a40a_bb7759b3d70e_Text
		{
			get
			{
				return Strings.Get("Quests/69775edc-e045-49c8-a40a-bb7759b3d70e_Text");
			}
		}

		public static string _699334c7_1014_4a5e_b20a_ccfa6c0b4fad_Text
		{
			get
			{
				return Strings.Get("Quests/699334c7-1014-4a5e-b20a-ccfa6c0b4fad_Text");
			}
		}

		/// <summary>
		/// An Answer-only id. Deleting this property would not affect any Text property, because no
		/// getter here refers to another.
		/// </summary>
		public static string _69b54c81_dc43_4b1d_a3c7_4eedd020871c_Answer
		{
			get
			{
				return Strings.Get("Quests/69b54c81-dc43-4b1d-a3c7-4eedd020871c_Answer");
			}
		}

		public static string _6a221971_1a78_4657_a65c_38419deb213b_Answer
		{
			get
			{
				return Strings.Get("Quests/6a221971-1a78-4657-a65c-38419deb213b_Answer");
			}
		}

		public static string _6a8bfad9_e46e_4c25_bcef_1433cd0a1d16_Text
		{
			get
			{
				return Strings.Get("Quests/6a8bfad9-e46e-4c25-bcef-1433cd0a1d16_Text");
			}
		}

		public static string _6a95fbbb_ecde_41d8_9a3f_4c11dadf0935_Text
		{
			get
			{
				return Strings.Get("Quests/6a95fbbb-ecde-41d8-9a3f-4c11dadf0935_Text");
			}
		}

		public static string _6ad43e5c_ef96_4d3a_a60d_b6358eac3595_Answer
		{
			get
			{
				return Strings.Get("Quests/6ad43e5c-ef96-4d3a-a60d-b6358eac3595_Answer");
			}
		}

		public static string _6b40af20_75a1_4de9_bce7_9e460cd51d44_Text
		{
			get
			{
				return Strings.Get("Quests/6b40af20-75a1-4de9-bce7-9e460cd51d44_Text");
			}
		}

		public static string _6b74fa24_147b_4dbc_bb68_5333eb0adfc3_Text
		{
			get
			{
				return Strings.Get("Quests/6b74fa24-147b-4dbc-bb68-5333eb0adfc3_Text");
			}
		}

		public static string _6bda3c1a_846b_466a_bc8d_b934875d1aa6_Answer
		{
			get
			{
				return Strings.Get("Quests/6bda3c1a-846b-466a-bc8d-b934875d1aa6_Answer");
			}
		}

		public static string _6bda3c1a_846b_466a_bc8d_b934875d1aa6_Text
		{
			get
			{
				return Strings.Get("Quests/6bda3c1a-846b-466a-bc8d-b934875d1aa6_Text");
			}
		}

		public static string _6bf0d97a_6159_4641_ab1b_2af1cf23befb_Text
		{
			get
			{
				return Strings.Get("Quests/6bf0d97a-6159-4641-ab1b-2af1cf23befb_Text");
			}
		}

		public static string _6c1d0c2e_8a2f_4d8d_8e88_02afdbb1f2e2_Text
		{
			get
			{
				return Strings.Get("Quests/6c1d0c2e-8a2f-4d8d-8e88-02afdbb1f2e2_Text");
			}
		}

		public static string _6ca111ba_e87f_45af_a506_a46be194046a_Answer
		{
			get
			{
				return Strings.Get("Quests/6ca111ba-e87f-45af-a506-a46be194046a_Answer");
			}
		}

		public static string _6cf3ce36_09d3_405b_a4cc_2e400b1d9efd_Text
		{
			get
			{
				return Strings.Get("Quests/6cf3ce36-09d3-405b-a4cc-2e400b1d9efd_Text");
			}
		}

		public static string _6d99bdfa_78e1_4466_99cd_1a77bf40ecb1_Text
		{
			get
			{
				return Strings.Get("Quests/6d99bdfa-78e1-4466-99cd-1a77bf40ecb1_Text");
			}
		}

		/// <summary>
		/// Description/Name pair for 6ddec741. Both literals must be kept in step with their
		/// property names when an id is edited.
		/// </summary>
		public static string _6ddec741_58d3_4576_a095_7bad0f827acf_Description
		{
			get
			{
				return Strings.Get("Quests/6ddec741-58d3-4576-a095-7bad0f827acf_Description");
			}
		}

		public static string _6ddec741_58d3_4576_a095_7bad0f827acf_Name
		{
			get
			{
				return Strings.Get("Quests/6ddec741-58d3-4576-a095-7bad0f827acf_Name");
			}
		}

		public static string _6e12f625_8684_4c66_bd9c_94faf7b930c6_Description
		{
			get
			{
				return Strings.Get("Quests/6e12f625-8684-4c66-bd9c-94faf7b930c6_Description");
			}
		}

		public static string _6e12f625_8684_4c66_bd9c_94faf7b930c6_Name
		{
			get
			{
				return Strings.Get("Quests/6e12f625-8684-4c66-bd9c-94faf7b930c6_Name");
			}
		}

		public static string _6e5fc8cd_0100_42fc_b790_b3c116e93dcc_Text
		{
			get
			{
				return Strings.Get("Quests/6e5fc8cd-0100-42fc-b790-b3c116e93dcc_Text");
			}
		}

		/// <summary>
		/// Reads one Answer key. Any exception from the lookup surfaces to the caller.
		/// </summary>
		public static string _6ec70916_ce1e_470d_9e0a_02481de0de4c_Answer
		{
			get
			{
				return Strings.Get("Quests/6ec70916-ce1e-470d-9e0a-02481de0de4c_Answer");
			}
		}

		public static string _6ee9b0af_dd2f_4846_9edb_167468f31bda_Answer
		{
			get
			{
				return Strings.Get("Quests/6ee9b0af-dd2f-4846-9edb-167468f31bda_Answer");
			}
		}

		/// <summary>
		/// 6efddb9a has both Answer and Text, listed in suffix order.
		/// </summary>
		public static string _6efddb9a_807e_496c_b541_84d5d44db5b6_Answer
		{
			get
			{
				return Strings.Get("Quests/6efddb9a-807e-496c-b541-84d5d44db5b6_Answer");
			}
		}

		public static string _6efddb9a_807e_496c_b541_84d5d44db5b6_Text
		{
			get
			{
				return Strings.Get("Quests/6efddb9a-807e-496c-b541-84d5d44db5b6_Text");
			}
		}

		public static string _706e221d_e4db_4163_bb0f_7a2c7f70072f_Text
		{
			get
			{
				return Strings.Get("Quests/706e221d-e4db-4163-bb0f-7a2c7f70072f_Text");
			}
		}

		public static string _716553cc_7a43_439b_8252_1f4ae265f13c_Answer
		{
			get
			{
				return Strings.Get("Quests/716553cc-7a43-439b-8252-1f4ae265f13c_Answer");
			}
		}

		public static string _717bbafc_6f8f_498a_ae44_4b531b00c2b7_Answer
		{
			get
			{
				return Strings.Get("Quests/717bbafc-6f8f-498a-ae44-4b531b00c2b7_Answer");
			}
		}

		public static string _717bbafc_6f8f_498a_ae44_4b531b00c2b7_Text
		{
			get
			{
				return Strings.Get("Quests/717bbafc-6f8f-498a-ae44-4b531b00c2b7_Text");
			}
		}

		/// <summary>
		/// Another Description/Name pair, id 71ccb607. Suffix order places Description first.
		/// </summary>
		public static string _71ccb607_1c71_422a_8043_b1ce8e4ef684_Description
		{
			get
			{
				return Strings.Get("Quests/71ccb607-1c71-422a-8043-b1ce8e4ef684_Description");
			}
		}

		public static string _71ccb607_1c71_422a_8043_b1ce8e4ef684_Name
		{
			get
			{
				return Strings.Get("Quests/71ccb607-1c71-422a-8043-b1ce8e4ef684_Name");
			}
		}

		public static string _724e8b18_4251_401d_9cbb_bb6a25c37935_Answer
		{
			get
			{
				return Strings.Get("Quests/724e8b18-4251-401d-9cbb-bb6a25c37935_Answer");
			}
		}

		public static string _72f6e4b0_5fcd_42c1_8766_167f6610bf57_Answer
		{
			get
			{
				return Strings.Get("Quests/72f6e4b0-5fcd-42c1-8766-167f6610bf57_Answer");
			}
		}

		public static string _72f6e4b0_5fcd_42c1_8766_167f6610bf57_Text
		{
			get
			{
				return Strings.Get("Quests/72f6e4b0-5fcd-42c1-8766-167f6610bf57_Text");
			}
		}

		public static string _74a9a793_ad81_4278_a4e8_8ece75c54afb_Answer
		{
			get
			{
				return Strings.Get("Quests/74a9a793-ad81-4278-a4e8-8ece75c54afb_Answer");
			}
		}

		public static string _74a9a793_ad81_4278_a4e8_8ece75c54afb_Text
		{
			get
			{
				return Strings.Get("Quests/74a9a793-ad81-4278-a4e8-8ece75c54afb_Text");
			}
		}

		public static string _74e67e05_4c8e_4e18_bcc7_1b793748b239_Text
		{
			get
			{
				return Strings.Get("Quests/74e67e05-4c8e-4e18-bcc7-1b793748b239_Text");
			}
		}

		public static string _75139243_4f93_49c9_8160_6fead37424a9_Text
		{
			get
			{
				return Strings.Get("Quests/75139243-4f93-49c9-8160-6fead37424a9_Text");
			}
		}

		public static string _75fd50d7_b620_48e7_9538_a74d71a6f24b_Text
		{
			get
			{
				return Strings.Get("Quests/75fd50d7-b620-48e7-9538-a74d71a6f24b_Text");
			}
		}

		public static string _764b9456_6dc2_4f0f_b1dd_c4b4a394a5e0_Text
		{
			get
			{
				return Strings.Get("Quests/764b9456-6dc2-4f0f-b1dd-c4b4a394a5e0_Text");
			}
		}

		public static string _767209cc_5ffb_4b1b_bda6_d4f19c4cb335_Text
		{
			get
			{
				return Strings.Get("Quests/767209cc-5ffb-4b1b-bda6-d4f19c4cb335_Text");
			}
		}

		public static string _77514a65_b9f0_48e1_8be1_e6dacbbd57bf_Text
		{
			get
			{
				return Strings.Get("Quests/77514a65-b9f0-48e1-8be1-e6dacbbd57bf_Text");
			}
		}

		public static string _7765b4ea_a703_45ba_9968_0815891232f1_Text
		{
			get
			{
				return Strings.Get("Quests/7765b4ea-a703-45ba-9968-0815891232f1_Text");
			}
		}

		/// <summary>
		/// Pair for 777db7a0. Traced: "Quests/777db7a0-8ed7-4d49-b5cf-cd8f75bc689e_Description"
		/// yields this identifier under the prefix, hyphen and underscore rule.
		/// </summary>
		public static string _777db7a0_8ed7_4d49_b5cf_cd8f75bc689e_Description
		{
			get
			{
				return Strings.Get("Quests/777db7a0-8ed7-4d49-b5cf-cd8f75bc689e_Description");
			}
		}

		public static string _777db7a0_8ed7_4d49_b5cf_cd8f75bc689e_Name
		{
			get
			{
				return Strings.Get("Quests/777db7a0-8ed7-4d49-b5cf-cd8f75bc689e_Name");
			}
		}

		public static string _78747b94_e9f4_422a_aaca_846f2e1585fb_Answer
		{
			get
			{
				return Strings.Get("Quests/78747b94-e9f4-422a-aaca-846f2e1585fb_Answer");
			}
		}

		public static string _7910afe8_3eb8_4b93_8572_0228d2679121_Answer
		{
			get
			{
				return Strings.Get("Quests/7910afe8-3eb8-4b93-8572-0228d2679121_Answer");
			}
		}

		public static string _79a6c223_fddc_49cb_95d2_45a3c5ab5518_Text
		{
			get
			{
				return Strings.Get("Quests/79a6c223-fddc-49cb-95d2-45a3c5ab5518_Text");
			}
		}

		public static string _79a819e4_2ebf_4d4f_a0ed_e4d7b71dedd3_Text
		{
			get
			{
				return Strings.Get("Quests/79a819e4-2ebf-4d4f-a0ed-e4d7b71dedd3_Text");
			}
		}

		/// <summary>
		/// Description for 79f73f13. It sits after the 79a8 entries because 'f' is above 'a' at the
		/// third character.
		/// </summary>
		public static string _79f73f13_7a9e_458c_9f8e_565380d9c112_Description
		{
			get
			{
				return Strings.Get("Quests/79f73f13-7a9e-458c-9f8e-565380d9c112_Description");
			}
		}

		public static string _79f73f13_7a9e_458c_9f8e_565380d9c112_Name
		{
			get
			{
				return Strings.Get("Quests/79f73f13-7a9e-458c-9f8e-565380d9c112_Name");
			}
		}

		public static string _7a70e51a_cc0e_47b0_966a_08946de2f341_Text
		{
			get
			{
				return Strings.Get("Quests/7a70e51a-cc0e-47b0-966a-08946de2f341_Text");
			}
		}

		public static string _7b0847c6_6b62_4266_a71d_a0c1ce7f2814_Answer
		{
			get
			{
				return Strings.Get("Quests/7b0847c6-6b62-4266-a71d-a0c1ce7f2814_Answer");
			}
		}

		public static string _7b0d4f07_0ee7_4a0b_8f8b_1bc94d34da62_Text
		{
			get
			{
				return Strings.Get("Quests/7b0d4f07-0ee7-4a0b-8f8b-1bc94d34da62_Text");
			}
		}

		public static string _7b745131_d273_491b_833a_ef8759f378e8_Text
		{
			get
			{
				return Strings.Get("Quests/7b745131-d273-491b-833a-ef8759f378e8_Text");
			}
		}

		public static string _7bb2e9ca_9554_4182_afe8_693109ae3d87_Text
		{
			get
			{
				return Strings.Get("Quests/7bb2e9ca-9554-4182-afe8-693109ae3d87_Text");
			}
		}

		public static string _7c405732_520a_416e_aed7_ef402453d38c_Text
		{
			get
			{
				return Strings.Get("Quests/7c405732-520a-416e-aed7-ef402453d38c_Text");
			}
		}

		public static string _7d31be06_1bc6_4468_ba12_4656e2f586d6_Answer
		{
			get
			{
				return Strings.Get("Quests/7d31be06-1bc6-4468-ba12-4656e2f586d6_Answer");
			}
		}

		/// <summary>
		/// Description/Name for 7d78bd08. Each getter issues its own call to Strings.Get.
		/// </summary>
		public static string _7d78bd08_9ee9_40b8_a34c_35f0aa5f2a0f_Description
		{
			get
			{
				return Strings.Get("Quests/7d78bd08-9ee9-40b8-a34c-35f0aa5f2a0f_Description");
			}
		}

		public static string _7d78bd08_9ee9_40b8_a34c_35f0aa5f2a0f_Name
		{
			get
			{
				return Strings.Get("Quests/7d78bd08-9ee9-40b8-a34c-35f0aa5f2a0f_Name");
			}
		}

		public static string _7dec4b6e_46a5_4645_b8a2_69e7df075192_Text
		{
			get
			{
				return Strings.Get("Quests/7dec4b6e-46a5-4645-b8a2-69e7df075192_Text");
			}
		}

		public static string _7e61711c_c7b9_47bb_8a7e_2868d16fc9a5_Text
		{
			get
			{
				return Strings.Get("Quests/7e61711c-c7b9-47bb-8a7e-2868d16fc9a5_Text");
			}
		}

		public static string _7f546c79_748a_478e_8dda_bf78ea6cf5ae_Description
		{
			get
			{
				return Strings.Get("Quests/7f546c79-748a-478e-8dda-bf78ea6cf5ae_Description");
			}
		}

		public static string _7f546c79_748a_478e_8dda_bf78ea6cf5ae_Name
		{
			get
			{
				return Strings.Get("Quests/7f546c79-748a-478e-8dda-bf78ea6cf5ae_Name");
			}
		}

		/// <summary>
		/// Ids starting with 8 begin here. 800397bf follows 7f546c79 because the first character
		/// '8' is above '7'.
		/// </summary>
		public static string _800397bf_2471_405d_ba82_8206efaa5e40_Text
		{
			get
			{
				return Strings.Get("Quests/800397bf-2471-405d-ba82-8206efaa5e40_Text");
			}
		}

		public static string _80447b03_9c4d_4713_b2c2_c9c80b02a057_Text
		{
			get
			{
				return Strings.Get("Quests/80447b03-9c4d-4713-b2c2-c9c80b02a057_Text");
			}
		}

		public static string _8161190f_eb00_4b98_9686_ca51059ec320_Answer
		{
			get
			{
				return Strings.Get("Quests/8161190f-eb00-4b98-9686-ca51059ec320_Answer");
			}
		}

		public static string _820c602b_4f02_4944_a5e4_e2c58d652435_Text
		{
			get
			{
				return Strings.Get("Quests/820c602b-4f02-4944-a5e4-e2c58d652435_Text");
			}
		}

		public static string _825d3fb4_bad6_4536_9995_9137f2c2b153_Answer
		{
			get
			{
				return Strings.Get("Quests/825d3fb4-bad6-4536-9995-9137f2c2b153_Answer");
			}
		}

		public static string _825d3fb4_bad6_4536_9995_9137f2c2b153_Text
		{
			get
			{
				return Strings.Get("Quests/825d3fb4-bad6-4536-9995-9137f2c2b153_Text");
			}
		}

		/// <summary>
		/// Pair for 82d9e1de. Renaming either property leaves its key untouched, since the key
		/// lives only in the literal.
		/// </summary>
		public static string _82d9e1de_64b4_4d73_a640_7293b3c6933e_Description
		{
			get
			{
				return Strings.Get("Quests/82d9e1de-64b4-4d73-a640-7293b3c6933e_Description");
			}
		}

		public static string _82d9e1de_64b4_4d73_a640_7293b3c6933e_Name
		{
			get
			{
				return Strings.Get("Quests/82d9e1de-64b4-4d73-a640-7293b3c6933e_Name");
			}
		}

		public static string _82e58287_24ca_4871_b742_6044eed835d4_Answer
		{
			get
			{
				return Strings.Get("Quests/82e58287-24ca-4871-b742-6044eed835d4_Answer");
			}
		}

		public static string _834e4b77_a18f_4eea_ad27_99b6c5eda134_Answer
		{
			get
			{
				return Strings.Get("Quests/834e4b77-a18f-4eea-ad27-99b6c5eda134_Answer");
			}
		}

		public static string _83644f7f_b209_4d64_910b_2877f7122ebd_Text
		{
			get
			{
				return Strings.Get("Quests/83644f7f-b209-4d64-910b-2877f7122ebd_Text");
			}
		}

		public static string _83e2b2f2_8201_4ca8_aa3f_13cf1c3654c5_Text
		{
			get
			{
				return Strings.Get("Quests/83e2b2f2-8201-4ca8-aa3f-13cf1c3654c5_Text");
			}
		}

		public static string _840ce2ae_a2df_4b8b_8380_6808b9f7b282_Text
		{
			get
			{
				return Strings.Get("Quests/840ce2ae-a2df-4b8b-8380-6808b9f7b282_Text");
			}
		}

		public static string _843550dc_6cc0_4266_8756_c481a77df1a1_Text
		{
			get
			{
				return Strings.Get("Quests/843550dc-6cc0-4266-8756-c481a77df1a1_Text");
			}
		}

		public static string _84b3175b_db9f_4c34_9a82_625167f3ca22_Answer
		{
			get
			{
				return Strings.Get("Quests/84b3175b-db9f-4c34-9a82-625167f3ca22_Answer");
			}
		}

		public static string _8598567c_0846_4339_b96d_6b2aecaec86f_Text
		{
			get
			{
				return Strings.Get("Quests/8598567c-0846-4339-b96d-6b2aecaec86f_Text");
			}
		}

		/// <summary>
		/// 85af5d0f has Answer then Text. It is placed before 85b6c7b5 because 'a' is below 'b' at
		/// the third character.
		/// </summary>
		public static string _85af5d0f_5357_482f_9f42_4e93e0eba4f8_Answer
		{
			get
			{
				return Strings.Get("Quests/85af5d0f-5357-482f-9f42-4e93e0eba4f8_Answer");
			}
		}

		public static string _85af5d0f_5357_482f_9f42_4e93e0eba4f8_Text
		{
			get
			{
				return Strings.Get("Quests/85af5d0f-5357-482f-9f42-4e93e0eba4f8_Text");
			}
		}

		public static string _85b6c7b5_8aff_4fe2_9569_4181d5d4459b_Answer
		{
			get
			{
				return Strings.Get("Quests/85b6c7b5-8aff-4fe2-9569-4181d5d4459b_Answer");
			}
		}

		public static string _85ca2b1a_4e29_4acf_99b5_b5743a6c0e06_Text
		{
			get
			{
				return Strings.Get("Quests/85ca2b1a-4e29-4acf-99b5-b5743a6c0e06_Text");
			}
		}

		public static string _85dfd9af_8c23_4d5c_a242_5d79a23728e6_Text
		{
			get
			{
				return Strings.Get("Quests/85dfd9af-8c23-4d5c-a242-5d79a23728e6_Text");
			}
		}

		public static string _86c61c1a_dd98_4451_9688_cdf8d99c4843_Answer
		{
			get
			{
				return Strings.Get("Quests/86c61c1a-dd98-4451-9688-cdf8d99c4843_Answer");
			}
		}

		public static string _86c61c1a_dd98_4451_9688_cdf8d99c4843_Text
		{
			get
			{
				return Strings.Get("Quests/86c61c1a-dd98-4451-9688-cdf8d99c4843_Text");
			}
		}

		public static string _8736d37f_b141_4e17_ac34_b93f6655e1d4_Text
		{
			get
			{
				return Strings.Get("Quests/8736d37f-b141-4e17-ac34-b93f6655e1d4_Text");
			}
		}

		public static string _88637d91_107d_4926_9229_28be881daee0_Text
		{
			get
			{
				return Strings.Get("Quests/88637d91-107d-4926-9229-28be881daee0_Text");
			}
		}

		public static string _8b027d99_38a5_4131_99a6_a218521fdbcc_Text
		{
			get
			{
				return Strings.Get("Quests/8b027d99-38a5-4131-99a6-a218521fdbcc_Text");
			}
		}

		/// <summary>
		/// Answer member. Like each getter shown, it reads only its own literal key.
		/// </summary>
		public static string _8bc52622_58b8_4cf6_8520_0dc04130c4c5_Answer
		{
			get
			{
				return Strings.Get("Quests/8bc52622-58b8-4cf6-8520-0dc04130c4c5_Answer");
			}
		}

		public static string _8c13795d_7715_4915_b6cf_bf8fdc7f4817_Answer
		{
			get
			{
				return Strings.Get("Quests/8c13795d-7715-4915-b6cf-bf8fdc7f4817_Answer");
			}
		}

		public static string _8c13795d_7715_4915_b6cf_bf8fdc7f4817_Text
		{
			get
			{
				return Strings.Get("Quests/8c13795d-7715-4915-b6cf-bf8fdc7f4817_Text");
			}
		}

		/// <summary>
		/// The last member of Strings.Quests in this listing, the Answer for 8c653333. A new member
		/// whose id sorts higher would go after it.
		/// </summary>
		public static string _8c653333_85c9_417d_a791_8e460d12fb42_Answer
		{
			get
			{
				// Same lookup as every other getter in the class. The string table behind
				// Strings.Get decides the returned text.
				return Strings.Get("Quests/8c653333-85c9-417d-a791-8e460d12fb42_Answer");
			}
		}
	}
}
