public static partial class Strings
{
	public static partial class Quests
	{
		/// <summary>
		/// Each getter passes one fixed string literal to Strings.Get and builds no key at run
		/// time. The literal is "Quests/", then the quest identifier with its hyphens, then an
		/// underscore and the field name. The property name is the same identifier with its hyphens
		/// turned into underscores, because C# identifiers cannot contain hyphens. So this property
		/// maps to "Quests/bcf0f8d8-a722-4163-a7a3-07bfca5e00d8_Text". Callers write
		/// Strings.Quests.bcf0f8d8_a722_4163_a7a3_07bfca5e00d8_Text.
		/// </summary>
		public static string bcf0f8d8_a722_4163_a7a3_07bfca5e00d8_Text { get { return Strings.Get("Quests/bcf0f8d8-a722-4163-a7a3-07bfca5e00d8_Text"); } }
		/// <summary>
		/// An Answer and a Text entry with the same identifier sit next to each other, with Answer
		/// first. Entries run in ascending key order, and "_Answer" sorts before "_Text". This
		/// property and the next both belong to bd7183a7-11ec-497a-beb2-1ae0c8d72cf0 and differ
		/// only in the suffix of their keys.
		/// </summary>
		public static string bd7183a7_11ec_497a_beb2_1ae0c8d72cf0_Answer { get { return Strings.Get("Quests/bd7183a7-11ec-497a-beb2-1ae0c8d72cf0_Answer"); } }
		public static string bd7183a7_11ec_497a_beb2_1ae0c8d72cf0_Text { get { return Strings.Get("Quests/bd7183a7-11ec-497a-beb2-1ae0c8d72cf0_Text"); } }
		/// <summary>
		/// A Description and a Name entry with the same identifier also form a pair, with
		/// Description first for the same ordering reason. Each is its own property and its own
		/// Strings.Get call. Reading both costs two lookups, and one of them can be used without
		/// the other.
		/// </summary>
		public static string bd7ae1a2_42f4_4e40_872e_67251541b527_Description { get { return Strings.Get("Quests/bd7ae1a2-42f4-4e40-872e-67251541b527_Description"); } }
		public static string bd7ae1a2_42f4_4e40_872e_67251541b527_Name { get { return Strings.Get("Quests/bd7ae1a2-42f4-4e40-872e-67251541b527_Name"); } }
		/// <summary>
		/// The getter body runs on every read, not once when the class is first touched as a static
		/// readonly field would. It therefore yields whatever Strings.Get returns at that moment. A
		/// caller that stores the returned string keeps that one result, and later reads of the
		/// property are not tied to it.
		/// </summary>
		public static string bd7c2755_8dc9_4a71_96ab_630865e39941_Description { get { return Strings.Get("Quests/bd7c2755-8dc9-4a71-96ab-630865e39941_Description"); } }
		public static string bd7c2755_8dc9_4a71_96ab_630865e39941_Name { get { return Strings.Get("Quests/bd7c2755-8dc9-4a71-96ab-630865e39941_Name"); } }
		/// <summary>
		/// This identifier has only an Answer entry here, with no matching Text property. Code that
		/// refers to bdfef49c_3dcd_4227_a71f_f7da20e01c9e_Text would fail to compile, so adding
		/// such a use also means adding its property.
		/// </summary>
		public static string bdfef49c_3dcd_4227_a71f_f7da20e01c9e_Answer { get { return Strings.Get("Quests/bdfef49c-3dcd-4227-a71f-f7da20e01c9e_Answer"); } }
		/// <summary>
		/// Callers see only the property name, but Strings.Get sees only the literal, and the
		/// compiler checks neither against the other. If this property were renamed to end in
		/// _Answer while the literal still ended in "_Text", it would compile and return the text
		/// entry under an answer name. Edit both together.
		/// </summary>
		public static string be2dd9b2_ffa8_40d2_a825_c203c853cef8_Text { get { return Strings.Get("Quests/be2dd9b2-ffa8-40d2-a825-c203c853cef8_Text"); } }
		public static string bf913bad_b860_4f36_b06e_94c7713fccf5_Text { get { return Strings.Get("Quests/bf913bad-b860-4f36-b06e-94c7713fccf5_Text"); } }
		public static string c0cd069f_f38f_49a9_af59_910f86fba72e_Text { get { return Strings.Get("Quests/c0cd069f-f38f-49a9-af59-910f86fba72e_Text"); } }
		/// <summary>
		/// The quest classes keep no fields and no shared state, so nothing has to be set up first
		/// and no call order applies. Any property, such as this Answer for
		/// c135e36f-8f36-4dfc-9a63-df4b46b266c9, can be the first one read.
		/// </summary>
		public static string c135e36f_8f36_4dfc_9a63_df4b46b266c9_Answer { get { return Strings.Get("Quests/c135e36f-8f36-4dfc-9a63-df4b46b266c9_Answer"); } }
		public static string c135e36f_8f36_4dfc_9a63_df4b46b266c9_Text { get { return Strings.Get("Quests/c135e36f-8f36-4dfc-9a63-df4b46b266c9_Text"); } }
		public static string c14f01cf_8ac8_4340_a6ef_9f13d4c1b6cb_Text { get { return Strings.Get("Quests/c14f01cf-8ac8-4340-a6ef-9f13d4c1b6cb_Text"); } }
		/// <summary>
		/// c17654e6-1740-4798-88e7-51cafa2d4d6d and the next identifier,
		/// c18a70b7-6e55-47e8-83d9-b2214827549b, each appear only with _Answer. A lone Answer entry
		/// is allowed by the pattern, just as a lone Text is.
		/// </summary>
		public static string c17654e6_1740_4798_88e7_51cafa2d4d6d_Answer { get { return Strings.Get("Quests/c17654e6-1740-4798-88e7-51cafa2d4d6d_Answer"); } }
		public static string c18a70b7_6e55_47e8_83d9_b2214827549b_Answer { get { return Strings.Get("Quests/c18a70b7-6e55-47e8-83d9-b2214827549b_Answer"); } }
		/// <summary>
		/// The Name and Description pair for c1ff736d-4740-4c4b-90c2-f134638b0f1a follows the same
		/// key form. This one resolves to
		/// "Quests/c1ff736d-4740-4c4b-90c2-f134638b0f1a_Description".
		/// </summary>
		public static string c1ff736d_4740_4c4b_90c2_f134638b0f1a_Description { get { return Strings.Get("Quests/c1ff736d-4740-4c4b-90c2-f134638b0f1a_Description"); } }
		public static string c1ff736d_4740_4c4b_90c2_f134638b0f1a_Name { get { return Strings.Get("Quests/c1ff736d-4740-4c4b-90c2-f134638b0f1a_Name"); } }
		public static string c21fd3ba_958c_4ac1_86eb_7f0e6fa162d0_Answer { get { return Strings.Get("Quests/c21fd3ba-958c-4ac1-86eb-7f0e6fa162d0_Answer"); } }
		public static string c25be007_19dd_41d0_a49b_a92f2c5897e0_Text { get { return Strings.Get("Quests/c25be007-19dd-41d0-a49b-a92f2c5897e0_Text"); } }
		public static string c2f567b0_7f07_4fa8_ad79_1a2e0d94b1c8_Answer { get { return Strings.Get("Quests/c2f567b0-7f07-4fa8-ad79-1a2e0d94b1c8_Answer"); } }
		public static string c3860602_5565_4f93_9fe7_c7f6dc8590a7_Text { get { return Strings.Get("Quests/c3860602-5565-4f93-9fe7-c7f6dc8590a7_Text"); } }
		public static string c41a4596_2597_43ed_9938_b8ba0cdb3145_Text { get { return Strings.Get("Quests/c41a4596-2597-43ed-9938-b8ba0cdb3145_Text"); } }
		public static string c48786c0_2ba2_4eac_b5ee_4c4e29697795_Answer { get { return Strings.Get("Quests/c48786c0-2ba2-4eac-b5ee-4c4e29697795_Answer"); } }
		/// <summary>
		/// The literal copies the identifier exactly, lowercase hex digits included. A new entry
		/// should keep that form. The property name is then derived only by swapping hyphens for
		/// underscores, and it stays a legal identifier because the leading character is a hex
		/// letter here.
		/// </summary>
		public static string c48786c0_2ba2_4eac_b5ee_4c4e29697795_Text { get { return Strings.Get("Quests/c48786c0-2ba2-4eac-b5ee-4c4e29697795_Text"); } }
		public static string c4bf4d50_a7f7_4b12_a2b3_9c2fc4193ee0_Answer { get { return Strings.Get("Quests/c4bf4d50-a7f7-4b12-a2b3-9c2fc4193ee0_Answer"); } }
		/// <summary>
		/// Ascending order is not enforced by the compiler. A new property placed anywhere in the
		/// class compiles and behaves the same, but keeping the order places each new key next to
		/// its partner field so that gaps in a pair are easy to spot.
		/// </summary>
		public static string c63da204_a9a8_41c7_bea9_eb9697a09136_Description { get { return Strings.Get("Quests/c63da204-a9a8-41c7-bea9-eb9697a09136_Description"); } }
		public static string c63da204_a9a8_41c7_bea9_eb9697a09136_Name { get { return Strings.Get("Quests/c63da204-a9a8-41c7-bea9-eb9697a09136_Name"); } }
		public static string c6d64d51_fe0b_4ede_a8e0_c3228d84a0e5_Text { get { return Strings.Get("Quests/c6d64d51-fe0b-4ede-a8e0-c3228d84a0e5_Text"); } }
		public static string c7264908_1ada_486c_a1be_82f8105b85ea_Text { get { return Strings.Get("Quests/c7264908-1ada-486c-a1be-82f8105b85ea_Text"); } }
		public static string c83739c6_1f83_496b_b941_662f651ddf6d_Text { get { return Strings.Get("Quests/c83739c6-1f83-496b-b941-662f651ddf6d_Text"); } }
		public static string c91bdb74_bd4c_4821_b3ba_e2f57a710551_Text { get { return Strings.Get("Quests/c91bdb74-bd4c-4821-b3ba-e2f57a710551_Text"); } }
		/// <summary>
		/// Two properties with the same name would not compile. Two different names holding the
		/// same literal would compile and both return the same string. That is why the property
		/// name and the key are kept in one-to-one correspondence.
		/// </summary>
		public static string ca42926a_99f1_43b5_a64f_1e702020fc6e_Text { get { return Strings.Get("Quests/ca42926a-99f1-43b5-a64f-1e702020fc6e_Text"); } }
		public static string cabdd7bb_6bf7_47ef_8207_6c4fbbfc4039_Text { get { return Strings.Get("Quests/cabdd7bb-6bf7-47ef-8207-6c4fbbfc4039_Text"); } }
		public static string cb0343ae_9518_4dd9_8dd4_469c3f21d101_Text { get { return Strings.Get("Quests/cb0343ae-9518-4dd9-8dd4-469c3f21d101_Text"); } }
		public static string ccd9a20b_444e_44e9_9d2a_f282f3c939b1_Description { get { return Strings.Get("Quests/ccd9a20b-444e-44e9-9d2a-f282f3c939b1_Description"); } }
		public static string ccd9a20b_444e_44e9_9d2a_f282f3c939b1_Name { get { return Strings.Get("Quests/ccd9a20b-444e-44e9-9d2a-f282f3c939b1_Name"); } }
		public static string cd641765_e2ef_48f5_a0e5_8fee13ca6de1_Answer { get { return Strings.Get("Quests/cd641765-e2ef-48f5-a0e5-8fee13ca6de1_Answer"); } }
		public static string cd67015f_0421_40a5_bf24_85d55db1ebec_Answer { get { return Strings.Get("Quests/cd67015f-0421-40a5-bf24-85d55db1ebec_Answer"); } }
		public static string ce05ae89_65bd_47b7_8bd2_12eddd3be93b_Answer { get { return Strings.Get("Quests/ce05ae89-65bd-47b7-8bd2-12eddd3be93b_Answer"); } }
		public static string ce698b53_1040_4e8d_b5e6_c34d19b3c803_Text { get { return Strings.Get("Quests/ce698b53-1040-4e8d-b5e6-c34d19b3c803_Text"); } }
		/// <summary>
		/// ce9201c4-7a89-4f39-b4b7-637a04acae2a is another identifier with an Answer but no Text
		/// property in this list.
		/// </summary>
		public static string ce9201c4_7a89_4f39_b4b7_637a04acae2a_Answer { get { return Strings.Get("Quests/ce9201c4-7a89-4f39-b4b7-637a04acae2a_Answer"); } }
		public static string d00f3db4_2ca1_412d_b28b_c297c646872c_Answer { get { return Strings.Get("Quests/d00f3db4-2ca1-412d-b28b-c297c646872c_Answer"); } }
		public static string d00f3db4_2ca1_412d_b28b_c297c646872c_Text { get { return Strings.Get("Quests/d00f3db4-2ca1-412d-b28b-c297c646872c_Text"); } }
		public static string d1ac899c_b4a5_4797_bf19_6a85aa0164f6_Text { get { return Strings.Get("Quests/d1ac899c-b4a5-4797-bf19-6a85aa0164f6_Text"); } }
		public static string d1e25431_db09_4762_9257_cd0240171674_Answer { get { return Strings.Get("Quests/d1e25431-db09-4762-9257-cd0240171674_Answer"); } }
		public static string d27ef656_663e_4220_b98e_55bf9bcd0937_Text { get { return Strings.Get("Quests/d27ef656-663e-4220-b98e-55bf9bcd0937_Text"); } }
		public static string d28e5489_e4d1_4fe4_a510_37181367b190_Answer { get { return Strings.Get("Quests/d28e5489-e4d1-4fe4-a510-37181367b190_Answer"); } }
		/// <summary>
		/// The Description for d3768e5f-60be-4356-88f1-9c7a8b755843 resolves to
		/// "Quests/d3768e5f-60be-4356-88f1-9c7a8b755843_Description". The Name on the next line
		/// differs only in that final suffix.
		/// </summary>
		public static string d3768e5f_60be_4356_88f1_9c7a8b755843_Description { get { return Strings.Get("Quests/d3768e5f-60be-4356-88f1-9c7a8b755843_Description"); } }
		public static string d3768e5f_60be_4356_88f1_9c7a8b755843_Name { get { return Strings.Get("Quests/d3768e5f-60be-4356-88f1-9c7a8b755843_Name"); } }
		public static string d4e37c62_5c00_49e3_be5f_5a58a6fadc5e_Text { get { return Strings.Get("Quests/d4e37c62-5c00-49e3-be5f-5a58a6fadc5e_Text"); } }
		public static string d55c64a1_d638_4540_b44f_f2cc2a4e9ad2_Answer { get { return Strings.Get("Quests/d55c64a1-d638-4540-b44f-f2cc2a4e9ad2_Answer"); } }
		public static string d5fcc613_4643_4e78_b246_c09e52a2889b_Answer { get { return Strings.Get("Quests/d5fcc613-4643-4e78-b246-c09e52a2889b_Answer"); } }
		public static string d685c3fb_e809_43ab_ac1a_71ab14dd0768_Text { get { return Strings.Get("Quests/d685c3fb-e809-43ab-ac1a-71ab14dd0768_Text"); } }
		public static string d6bc15b4_4ba0_4769_a97a_20d6f4c259a8_Answer { get { return Strings.Get("Quests/d6bc15b4-4ba0-4769-a97a-20d6f4c259a8_Answer"); } }
		public static string d6c88f54_fe92_4173_a5aa_683faeb2234e_Answer { get { return Strings.Get("Quests/d6c88f54-fe92-4173-a5aa-683faeb2234e_Answer"); } }
		public static string d6cd47ac_58ff_4620_87b0_c4523f08e7c5_Text { get { return Strings.Get("Quests/d6cd47ac-58ff-4620-87b0-c4523f08e7c5_Text"); } }
		public static string d6eb460f_cad1_4f0a_94a2_f9626ea7b356_Text { get { return Strings.Get("Quests/d6eb460f-cad1-4f0a-94a2-f9626ea7b356_Text"); } }
		public static string d792e407_00a5_4441_b72b_a6a256a656a7_Text { get { return Strings.Get("Quests/d792e407-00a5-4441-b72b-a6a256a656a7_Text"); } }
		public static string d7bcf13f_0947_41a7_ae54_353299fb0afc_Text { get { return Strings.Get("Quests/d7bcf13f-0947-41a7-ae54-353299fb0afc_Text"); } }
		public static string d7c7c049_3187_405f_aeca_b52fc989b010_Answer { get { return Strings.Get("Quests/d7c7c049-3187-405f-aeca-b52fc989b010_Answer"); } }
		public static string d7c94979_60a9_4fe8_a57c_267d96283e0c_Text { get { return Strings.Get("Quests/d7c94979-60a9-4fe8-a57c-267d96283e0c_Text"); } }
		public static string d80d1250_fb8c_4f19_9449_36a74d8d177c_Text { get { return Strings.Get("Quests/d80d1250-fb8c-4f19-9449-36a74d8d177c_Text"); } }
		public static string d9994530_c68d_479f_ac36_d4efae5b01ce_Answer { get { return Strings.Get("Quests/d9994530-c68d-479f-ac36-d4efae5b01ce_Answer"); } }
		public static string d9ca5523_20a3_4625_a84b_fed3aecefc75_Text { get { return Strings.Get("Quests/d9ca5523-20a3-4625-a84b-fed3aecefc75_Text"); } }
		public static string da5805a0_be7f_4ca9_8655_7352239a288b_Text { get { return Strings.Get("Quests/da5805a0-be7f-4ca9-8655-7352239a288b_Text"); } }
		/// <summary>
		/// This Answer pairs with the Text on the next line for
		/// dac4fc0e-3805-41a1-81ec-4de6e0589538. Their keys differ only in the suffix, so changing
		/// one suffix by mistake makes both properties fetch the same entry.
		/// </summary>
		public static string dac4fc0e_3805_41a1_81ec_4de6e0589538_Answer { get { return Strings.Get("Quests/dac4fc0e-3805-41a1-81ec-4de6e0589538_Answer"); } }
		public static string dac4fc0e_3805_41a1_81ec_4de6e0589538_Text { get { return Strings.Get("Quests/dac4fc0e-3805-41a1-81ec-4de6e0589538_Text"); } }
		public static string dd7ba68d_54d3_4980_be6a_1782ce47fe92_Answer { get { return Strings.Get("Quests/dd7ba68d-54d3-4980-be6a-1782ce47fe92_Answer"); } }
		public static string dd7ba68d_54d3_4980_be6a_1782ce47fe92_Text { get { return Strings.Get("Quests/dd7ba68d-54d3-4980-be6a-1782ce47fe92_Text"); } }
		public static string dedc2c1a_7441_4e0f_acb3_4c11831abe6a_Text { get { return Strings.Get("Quests/dedc2c1a-7441-4e0f-acb3-4c11831abe6a_Text"); } }
		public static string deef4e40_afab_4665_89a6_f72f00702427_Answer { get { return Strings.Get("Quests/deef4e40-afab-4665-89a6-f72f00702427_Answer"); } }
		public static string df0ac0cf_7609_417d_ba48_c8421e347b58_Text { get { return Strings.Get("Quests/df0ac0cf-7609-417d-ba48-c8421e347b58_Text"); } }
		public static string dfa16c11_051a_4298_affa_28f41fc3a7df_Text { get { return Strings.Get("Quests/dfa16c11-051a-4298-affa-28f41fc3a7df_Text"); } }
		public static string dfe5c6e8_51b7_4564_83f9_66c627936b86_Answer { get { return Strings.Get("Quests/dfe5c6e8-51b7-4564-83f9-66c627936b86_Answer"); } }
		public static string e02c47ce_9567_40b8_9b7a_22e1db609e07_Answer { get { return Strings.Get("Quests/e02c47ce-9567-40b8-9b7a-22e1db609e07_Answer"); } }
		public static string e129a2ac_5310_40f7_95ff_b6489c6e65e4_Text { get { return Strings.Get("Quests/e129a2ac-5310-40f7-95ff-b6489c6e65e4_Text"); } }
		public static string e177a4a5_5383_489e_b0c9_6dde699c2596_Answer { get { return Strings.Get("Quests/e177a4a5-5383-489e-b0c9-6dde699c2596_Answer"); } }
		public static string e1f14d0f_da1b_4037_944c_79b36522bb09_Text { get { return Strings.Get("Quests/e1f14d0f-da1b-4037-944c-79b36522bb09_Text"); } }
		public static string e21dc185_6bcd_4205_9c86_d9b97537bdb0_Answer { get { return Strings.Get("Quests/e21dc185-6bcd-4205-9c86-d9b97537bdb0_Answer"); } }
		public static string e21dc185_6bcd_4205_9c86_d9b97537bdb0_Text { get { return Strings.Get("Quests/e21dc185-6bcd-4205-9c86-d9b97537bdb0_Text"); } }
		/// <summary>
		/// The Description and Name for e249e8d3-1f06-458b-823d-4e338007aa41 are both read through
		/// Strings.Get at access time, like every getter in this class. Neither caches a copy of
		/// the other.
		/// </summary>
		public static string e249e8d3_1f06_458b_823d_4e338007aa41_Description { get { return Strings.Get("Quests/e249e8d3-1f06-458b-823d-4e338007aa41_Description"); } }
		public static string e249e8d3_1f06_458b_823d_4e338007aa41_Name { get { return Strings.Get("Quests/e249e8d3-1f06-458b-823d-4e338007aa41_Name"); } }
		public static string e2b1a4c3_c227_499c_aeaa_5c2650879ca7_Text { get { return Strings.Get("Quests/e2b1a4c3-c227-499c-aeaa-5c2650879ca7_Text"); } }
		public static string e33edb8d_ddf0_4878_b77c_cad269bad52a_Answer { get { return Strings.Get("Quests/e33edb8d-ddf0-4878-b77c-cad269bad52a_Answer"); } }
		public static string e352f144_809b_4c51_a02f_94a8b228a64b_Text { get { return Strings.Get("Quests/e352f144-809b-4c51-a02f-94a8b228a64b_Text"); } }
		public static string e3628dbe_b751_41db_87cf_2bc5d864d3ab_Text { get { return Strings.Get("Quests/e3628dbe-b751-41db-87cf-2bc5d864d3ab_Text"); } }
		public static string e3765f8e_93bc_44ae_a0ca_8764c0c9397a_Text { get { return Strings.Get("Quests/e3765f8e-93bc-44ae-a0ca-8764c0c9397a_Text"); } }
		public static string e4179069_8785_43ee_9950_1932aa3160e9_Text { get { return Strings.Get("Quests/e4179069-8785-43ee-9950-1932aa3160e9_Text"); } }
		public static string e44e7c26_a321_4afa_b3e4_5555eb943603_Description { get { return Strings.Get("Quests/e44e7c26-a321-4afa-b3e4-5555eb943603_Description"); } }
		public static string e44e7c26_a321_4afa_b3e4_5555eb943603_Name { get { return Strings.Get("Quests/e44e7c26-a321-4afa-b3e4-5555eb943603_Name"); } }
		/// <summary>
		/// e47d2058-34a3-44ed-b064-a3cb5e0bccbf has both Answer and Text. The Answer key is
		/// "Quests/e47d2058-34a3-44ed-b064-a3cb5e0bccbf_Answer" and the Text key on the next line
		/// ends in "_Text".
		/// </summary>
		public static string e47d2058_34a3_44ed_b064_a3cb5e0bccbf_Answer { get { return Strings.Get("Quests/e47d2058-34a3-44ed-b064-a3cb5e0bccbf_Answer"); } }
		public static string e47d2058_34a3_44ed_b064_a3cb5e0bccbf_Text { get { return Strings.Get("Quests/e47d2058-34a3-44ed-b064-a3cb5e0bccbf_Text"); } }
		public static string e48d0787_a4ab_425e_a4a6_78c6309bcabd_Text { get { return Strings.Get("Quests/e48d0787-a4ab-425e-a4a6-78c6309bcabd_Text"); } }
		public static string e4c98fce_b973_46d3_8c10_3948f73d39ae_Text { get { return Strings.Get("Quests/e4c98fce-b973-46d3-8c10-3948f73d39ae_Text"); } }
		/// <summary>
		/// The identifier e4dfa768-5049-449b-864f-0001a90f64c4 keeps its leading zeros in both the
		/// property name and the key. Dropping them from either side breaks the one-to-one mapping
		/// between the two.
		/// </summary>
		public static string e4dfa768_5049_449b_864f_0001a90f64c4_Description { get { return Strings.Get("Quests/e4dfa768-5049-449b-864f-0001a90f64c4_Description"); } }
		public static string e4dfa768_5049_449b_864f_0001a90f64c4_Name { get { return Strings.Get("Quests/e4dfa768-5049-449b-864f-0001a90f64c4_Name"); } }
		public static string e5620071_eb93_4242_a768_ef0f5e66b966_Text { get { return Strings.Get("Quests/e5620071-eb93-4242-a768-ef0f5e66b966_Text"); } }
		public static string e5b04842_4597_4bcd_af85_94a5698615a5_Answer { get { return Strings.Get("Quests/e5b04842-4597-4bcd-af85-94a5698615a5_Answer"); } }
		public static string e5bbcce9_78d6_4240_93f1_9833e8dc5b2f_Text { get { return Strings.Get("Quests/e5bbcce9-78d6-4240-93f1-9833e8dc5b2f_Text"); } }
		public static string e5da0370_f4b7_4d8b_abfd_8b17f8d6f33a_Text { get { return Strings.Get("Quests/e5da0370-f4b7-4d8b-abfd-8b17f8d6f33a_Text"); } }
		public static string e62018bf_128d_4489_aed2_a17ccc0f0ee6_Text { get { return Strings.Get("Quests/e62018bf-128d-4489-aed2-a17ccc0f0ee6_Text"); } }
		public static string e683c197_2927_4ae5_a9ac_1c2466fedf40_Answer { get { return Strings.Get("Quests/e683c197-2927-4ae5-a9ac-1c2466fedf40_Answer"); } }
		public static string e6969eba_a4f8_4b5e_a21a_7f9a150d05e9_Text { get { return Strings.Get("Quests/e6969eba-a4f8-4b5e-a21a-7f9a150d05e9_Text"); } }
		public static string e6a06bd8_fe31_4560_b87e_b30b82f88963_Text { get { return Strings.Get("Quests/e6a06bd8-fe31-4560-b87e-b30b82f88963_Text"); } }
		public static string e700afe8_34d8_426f_ae82_caf5f9135bfb_Text { get { return Strings.Get("Quests/e700afe8-34d8-426f-ae82-caf5f9135bfb_Text"); } }
		public static string e7380926_8b5a_40ce_8df6_7b26c1ca7820_Text { get { return Strings.Get("Quests/e7380926-8b5a-40ce-8df6-7b26c1ca7820_Text"); } }
		public static string e79aafac_b95a_4a32_916a_3be12228f5f2_Text { get { return Strings.Get("Quests/e79aafac-b95a-4a32-916a-3be12228f5f2_Text"); } }
		public static string e79eba7e_b79b_4f99_bf27_c83a7dd63b3c_Text { get { return Strings.Get("Quests/e79eba7e-b79b-4f99-bf27-c83a7dd63b3c_Text"); } }
		public static string e7c8542f_891d_4f04_9a2a_abb0c567e536_Text { get { return Strings.Get("Quests/e7c8542f-891d-4f04-9a2a-abb0c567e536_Text"); } }
		public static string e841bf4d_e0d6_4710_a8a7_8a57e0b45f22_Text { get { return Strings.Get("Quests/e841bf4d-e0d6-4710-a8a7-8a57e0b45f22_Text"); } }
		public static string e8633af2_72c8_4549_9516_5a5a663d20bf_Answer { get { return Strings.Get("Quests/e8633af2-72c8-4549-9516-5a5a663d20bf_Answer"); } }
		public static string e90382bb_502b_4610_9656_cb390bf7e10d_Text { get { return Strings.Get("Quests/e90382bb-502b-4610-9656-cb390bf7e10d_Text"); } }
		public static string e93a78ef_541a_48fe_9ddc_ae40388723c2_Text { get { return Strings.Get("Quests/e93a78ef-541a-48fe-9ddc-ae40388723c2_Text"); } }
		public static string e9a3e3ee_20f9_4521_b2b3_5c209cfcfbeb_Text { get { return Strings.Get("Quests/e9a3e3ee-20f9-4521-b2b3-5c209cfcfbeb_Text"); } }
		public static string e9ef3fa7_3faf_4b2d_8c44_b24a852e8493_Answer { get { return Strings.Get("Quests/e9ef3fa7-3faf-4b2d-8c44-b24a852e8493_Answer"); } }
		public static string ea42d7ae_9081_4d08_8e0e_9121cfc9c9a0_Text { get { return Strings.Get("Quests/ea42d7ae-9081-4d08-8e0e-9121cfc9c9a0_Text"); } }
		public static string eaf4528e_90aa_411a_9a31_154e6018dd89_Text { get { return Strings.Get("Quests/eaf4528e-90aa-411a-9a31-154e6018dd89_Text"); } }
		/// <summary>
		/// eb437fb3-ff1d-476d-96e6-b0d93e614220 is another Answer and Text pair listed together.
		/// The next lines, eb531ef2 and eb98ffbf, carry Text alone.
		/// </summary>
		public static string eb437fb3_ff1d_476d_96e6_b0d93e614220_Answer { get { return Strings.Get("Quests/eb437fb3-ff1d-476d-96e6-b0d93e614220_Answer"); } }
		public static string eb437fb3_ff1d_476d_96e6_b0d93e614220_Text { get { return Strings.Get("Quests/eb437fb3-ff1d-476d-96e6-b0d93e614220_Text"); } }
		public static string eb531ef2_0777_4f4d_b84d_c19315a237bb_Text { get { return Strings.Get("Quests/eb531ef2-0777-4f4d-b84d-c19315a237bb_Text"); } }
		public static string eb98ffbf_655d_4ac3_a788_4b9d84b11a1f_Text { get { return Strings.Get("Quests/eb98ffbf-655d-4ac3-a788-4b9d84b11a1f_Text"); } }
		public static string eba82638_bc58_4216_a755_77399cc994d4_Answer { get { return Strings.Get("Quests/eba82638-bc58-4216-a755-77399cc994d4_Answer"); } }
		public static string ebd488d6_f06c_4e51_8ebd_b58740579913_Answer { get { return Strings.Get("Quests/ebd488d6-f06c-4e51-8ebd-b58740579913_Answer"); } }
		public static string ecb0ae7b_b6f2_42bf_bae4_3d949b79d6dd_Answer { get { return Strings.Get("Quests/ecb0ae7b-b6f2-42bf-bae4-3d949b79d6dd_Answer"); } }
		public static string ecb0ae7b_b6f2_42bf_bae4_3d949b79d6dd_Text { get { return Strings.Get("Quests/ecb0ae7b-b6f2-42bf-bae4-3d949b79d6dd_Text"); } }
		/// <summary>
		/// The Description for ecd0f897-2106-4c6d-8545-044dcfccbaf9 is directly above its Name,
		/// following the Description-then-Name order used for every such pair here.
		/// </summary>
		public static string ecd0f897_2106_4c6d_8545_044dcfccbaf9_Description { get { return Strings.Get("Quests/ecd0f897-2106-4c6d-8545-044dcfccbaf9_Description"); } }
		public static string ecd0f897_2106_4c6d_8545_044dcfccbaf9_Name { get { return Strings.Get("Quests/ecd0f897-2106-4c6d-8545-044dcfccbaf9_Name"); } }
		public static string ed27417c_7414_4b80_a3de_a8568cb2dac8_Text { get { return Strings.Get("Quests/ed27417c-7414-4b80-a3de-a8568cb2dac8_Text"); } }
		public static string ed60301c_873b_49ba_9a64_89cf3b578b12_Text { get { return Strings.Get("Quests/ed60301c-873b-49ba-9a64-89cf3b578b12_Text"); } }
		public static string ede78b6b_9012_4d72_9607_4d49e63e135d_Text { get { return Strings.Get("Quests/ede78b6b-9012-4d72-9607-4d49e63e135d_Text"); } }
		/// <summary>
		/// For f00f756e-dec1-4910-a514-5c5a5eb2dea3, the Answer and Text are separate lookups with
		/// distinct keys. Callers that need both make two Strings.Get calls.
		/// </summary>
		public static string f00f756e_dec1_4910_a514_5c5a5eb2dea3_Answer { get { return Strings.Get("Quests/f00f756e-dec1-4910-a514-5c5a5eb2dea3_Answer"); } }
		public static string f00f756e_dec1_4910_a514_5c5a5eb2dea3_Text { get { return Strings.Get("Quests/f00f756e-dec1-4910-a514-5c5a5eb2dea3_Text"); } }
		public static string f012688f_3a9d_452c_8b2c_580e15f8b959_Description { get { return Strings.Get("Quests/f012688f-3a9d-452c-8b2c-580e15f8b959_Description"); } }
		public static string f012688f_3a9d_452c_8b2c_580e15f8b959_Name { get { return Strings.Get("Quests/f012688f-3a9d-452c-8b2c-580e15f8b959_Name"); } }
		/// <summary>
		/// f13c98e3-2ec5-4e7d-9a6d-82aca34d4ffa has only an Answer. The following identifiers,
		/// f18a98b3, f1ab074b, f1f2213b and f2af5453, each have both Answer and Text.
		/// </summary>
		public static string f13c98e3_2ec5_4e7d_9a6d_82aca34d4ffa_Answer { get { return Strings.Get("Quests/f13c98e3-2ec5-4e7d-9a6d-82aca34d4ffa_Answer"); } }
		public static string f18267df_6a67_486d_a149_7898d547c254_Text { get { return Strings.Get("Quests/f18267df-6a67-486d-a149-7898d547c254_Text"); } }
		public static string f18a98b3_8fb9_4e7a_8c1a_4cab8ce2d2e9_Answer { get { return Strings.Get("Quests/f18a98b3-8fb9-4e7a-8c1a-4cab8ce2d2e9_Answer"); } }
		public static string f18a98b3_8fb9_4e7a_8c1a_4cab8ce2d2e9_Text { get { return Strings.Get("Quests/f18a98b3-8fb9-4e7a-8c1a-4cab8ce2d2e9_Text"); } }
		public static string f1ab074b_a555_4000_b2ca_063ace39a80c_Answer { get { return Strings.Get("Quests/f1ab074b-a555-4000-b2ca-063ace39a80c_Answer"); } }
		public static string f1ab074b_a555_4000_b2ca_063ace39a80c_Text { get { return Strings.Get("Quests/f1ab074b-a555-4000-b2ca-063ace39a80c_Text"); } }
		public static string f1f2213b_452f_458b_ba78_48af7d1afc7d_Answer { get { return Strings.Get("Quests/f1f2213b-452f-458b-ba78-48af7d1afc7d_Answer"); } }
		public static string f1f2213b_452f_458b_ba78_48af7d1afc7d_Text { get { return Strings.Get("Quests/f1f2213b-452f-458b-ba78-48af7d1afc7d_Text"); } }
		public static string f2af5453_c06f_4042_b2b4_baa9354144ad_Answer { get { return Strings.Get("Quests/f2af5453-c06f-4042-b2b4-baa9354144ad_Answer"); } }
		public static string f2af5453_c06f_4042_b2b4_baa9354144ad_Text { get { return Strings.Get("Quests/f2af5453-c06f-4042-b2b4-baa9354144ad_Text"); } }
		/// <summary>
		/// The final entry is a lone Text for f31efcae-5e48-464d-8e79-cf388cc60ce0, resolving to
		/// "Quests/f31efcae-5e48-464d-8e79-cf388cc60ce0_Text". It is the highest key in ascending
		/// order, so a new identifier that sorts after it belongs below this line.
		/// </summary>
		public static string f31efcae_5e48_464d_8e79_cf388cc60ce0_Text { get { return Strings.Get("Quests/f31efcae-5e48-464d-8e79-cf388cc60ce0_Text"); } }
	}
}
