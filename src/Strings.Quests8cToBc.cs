public static partial class Strings
{
	public static partial class Quests
	{
		/// <summary>
		/// Each property is expression-bodied, so it has no backing field and stores nothing. Every
		/// read calls Get again with the same literal key and hands back whatever Get returns at
		/// that moment, without a null or empty check. The property name comes from the key: drop
		/// the "Quests/" prefix, turn hyphens into underscores, and add a leading underscore when
		/// the id starts with a digit. Here "8c653333-85c9-…_Text" starts with 8, which C# does not
		/// allow as an identifier's first character, so it becomes _8c653333_85c9_…_Text.
		/// </summary>
		public static string _8c653333_85c9_417d_a791_8e460d12fb42_Text => Get("Quests/8c653333-85c9-417d-a791-8e460d12fb42_Text");
		public static string _8c864f38_778e_4246_9f6d_07fbfff5ba6e_Text => Get("Quests/8c864f38-778e-4246-9f6d-07fbfff5ba6e_Text");
		public static string _8c91aa9a_ede4_4d4f_bcfb_30c39a97eac4_Text => Get("Quests/8c91aa9a-ede4-4d4f-bcfb-30c39a97eac4_Text");
		/// <summary>
		/// An _Answer key that has no matching _Text property among these lines. The suffix is part
		/// of the key string, so each suffix of an id is looked up on its own.
		/// </summary>
		public static string _8ce75263_29be_4288_801f_be481541ee5d_Answer => Get("Quests/8ce75263-29be-4288-801f-be481541ee5d_Answer");
		public static string _8cf8a18e_e38c_4e5a_be25_5fc5bc905ffb_Answer => Get("Quests/8cf8a18e-e38c-4e5a-be25-5fc5bc905ffb_Answer");
		public static string _8e50de1e_5e21_44eb_ab63_701e31f039b5_Answer => Get("Quests/8e50de1e-5e21-44eb-ab63-701e31f039b5_Answer");
		public static string _8e54599d_7bbc_4163_899c_fdd9892ce4ee_Text => Get("Quests/8e54599d-7bbc-4163-899c-fdd9892ce4ee_Text");
		public static string _8fa11f4e_5b93_4832_9ae7_d4ba37f0e747_Text => Get("Quests/8fa11f4e-5b93-4832-9ae7-d4ba37f0e747_Text");
		/// <summary>
		/// The id 8fdc82bc… has two separate keys here, one ending _Answer and one ending _Text.
		/// Changing the id means editing both property names and both key strings. Within one id
		/// the lines run Answer before Text.
		/// </summary>
		public static string _8fdc82bc_c786_4a02_8235_f47a542617ca_Answer => Get("Quests/8fdc82bc-c786-4a02-8235-f47a542617ca_Answer");
		/// <summary>
		/// The compiler checks only the property name. The key is an ordinary string, so a typo in
		/// it still compiles and only shows up in what Get returns for that key.
		/// </summary>
		public static string _8fdc82bc_c786_4a02_8235_f47a542617ca_Text => Get("Quests/8fdc82bc-c786-4a02-8235-f47a542617ca_Text");
		public static string _9058cad3_7d04_48a4_8434_c3976ddc5a6f_Text => Get("Quests/9058cad3-7d04-48a4-8434-c3976ddc5a6f_Text");
		/// <summary>
		/// Lines are sorted by id in ascending hexadecimal order: 8c…, 8e…, 8f…, 90…, then a…, b….
		/// Static properties do not depend on their order, so the sorting only helps with finding
		/// and placing new entries.
		/// </summary>
		public static string _90bcc62c_0eee_40c8_85c8_432e13493e0d_Answer => Get("Quests/90bcc62c-0eee-40c8-85c8-432e13493e0d_Answer");
		public static string _90bcc62c_0eee_40c8_85c8_432e13493e0d_Text => Get("Quests/90bcc62c-0eee-40c8-85c8-432e13493e0d_Text");
		public static string _90fc01ad_bb8b_4555_8955_f524f58f5ffb_Answer => Get("Quests/90fc01ad-bb8b-4555-8955-f524f58f5ffb_Answer");
		/// <summary>
		/// This id and the one two lines up each have an Answer/Text pair, so each id exposes two
		/// properties. Callers pick the wording they need by suffix rather than by an index or
		/// enum.
		/// </summary>
		public static string _90fc01ad_bb8b_4555_8955_f524f58f5ffb_Text => Get("Quests/90fc01ad-bb8b-4555-8955-f524f58f5ffb_Text");
		public static string _9120030f_ffd0_4a70_905c_f8dca4faba06_Answer => Get("Quests/9120030f-ffd0-4a70-905c-f8dca4faba06_Answer");
		public static string _91b64620_1747_486c_8d2c_c06f43ee1708_Text => Get("Quests/91b64620-1747-486c-8d2c-c06f43ee1708_Text");
		public static string _921ecdd7_078c_484c_84dd_73ff6f7570f6_Text => Get("Quests/921ecdd7-078c-484c-84dd-73ff6f7570f6_Text");
		public static string _926adbe6_b3d8_4230_97f0_edb414ba48ae_Text => Get("Quests/926adbe6-b3d8-4230-97f0-edb414ba48ae_Text");
		/// <summary>
		/// _Description and _Name keys appear only as a pair for the same id in this list, for
		/// example 934319ee… here. Within that pair, Description sorts before Name, just as Answer
		/// sorts before Text.
		/// </summary>
		public static string _934319ee_0b9b_40ff_995f_20a64aef48b9_Description => Get("Quests/934319ee-0b9b-40ff-995f-20a64aef48b9_Description");
		/// <summary>
		/// The name key shares its id with the line above. Only the suffix differs, so Name and
		/// Description are still two independent lookups, and either can be changed without
		/// touching the other.
		/// </summary>
		public static string _934319ee_0b9b_40ff_995f_20a64aef48b9_Name => Get("Quests/934319ee-0b9b-40ff-995f-20a64aef48b9_Name");
		public static string _93570686_0185_497d_9735_a548ed2501ef_Text => Get("Quests/93570686-0185-497d-9735-a548ed2501ef_Text");
		/// <summary>
		/// The underscore-for-hyphen rule keeps the property name a single valid identifier.
		/// "936a97df-f8c2-…" becomes _936a97df_f8c2_…, and the hex digits themselves are left as
		/// they are.
		/// </summary>
		public static string _936a97df_f8c2_45c2_b716_965267c65d26_Answer => Get("Quests/936a97df-f8c2-45c2-b716-965267c65d26_Answer");
		public static string _936a97df_f8c2_45c2_b716_965267c65d26_Text => Get("Quests/936a97df-f8c2-45c2-b716-965267c65d26_Text");
		public static string _93b42e49_a17a_413b_aed3_5e33d8b4d03c_Text => Get("Quests/93b42e49-a17a-413b-aed3-5e33d8b4d03c_Text");
		public static string _9450abbd_55e7_4fad_897f_581c257e0a46_Text => Get("Quests/9450abbd-55e7-4fad-897f-581c257e0a46_Text");
		public static string _95236361_da3a_4e52_8401_f09fec8f49ab_Text => Get("Quests/95236361-da3a-4e52-8401-f09fec8f49ab_Text");
		public static string _962bcb68_56e6_4d57_aa81_e6a8ab231403_Text => Get("Quests/962bcb68-56e6-4d57-aa81-e6a8ab231403_Text");
		public static string _96d56521_4b53_4cda_b5a0_dd15d5fbfd76_Text => Get("Quests/96d56521-4b53-4cda-b5a0-dd15d5fbfd76_Text");
		public static string _9721bb24_fc5f_4d9a_94dc_e1bbe23779c6_Text => Get("Quests/9721bb24-fc5f-4d9a-94dc-e1bbe23779c6_Text");
		public static string _97465d0e_5ed1_405a_a424_ebf3aa259787_Text => Get("Quests/97465d0e-5ed1-405a-a424-ebf3aa259787_Text");
		/// <summary>
		/// Because Quests is a partial class, other files can add members to it. A second property
		/// with the same name in any of those parts is a compile error, even if its key string
		/// differs.
		/// </summary>
		public static string _97a8ced8_4968_472c_a1f1_2fb82576cb1c_Answer => Get("Quests/97a8ced8-4968-472c-a1f1-2fb82576cb1c_Answer");
		public static string _97a8ced8_4968_472c_a1f1_2fb82576cb1c_Text => Get("Quests/97a8ced8-4968-472c-a1f1-2fb82576cb1c_Text");
		public static string _97fd4e48_3307_4ec6_bc8c_7d3a1f26134b_Answer => Get("Quests/97fd4e48-3307-4ec6-bc8c-7d3a1f26134b_Answer");
		public static string _98aa9bf9_6da8_4a6b_a498_227d04a4b5ff_Answer => Get("Quests/98aa9bf9-6da8-4a6b-a498-227d04a4b5ff_Answer");
		public static string _98baf5ac_b2d5_46ba_a962_68de5ac22363_Answer => Get("Quests/98baf5ac-b2d5-46ba-a962-68de5ac22363_Answer");
		public static string _991a1ca7_3c3e_475e_a9f6_770969126312_Answer => Get("Quests/991a1ca7-3c3e-475e-a9f6-770969126312_Answer");
		public static string _9b6ea424_2e3b_48f8_9e8b_88882502a1fb_Text => Get("Quests/9b6ea424-2e3b-48f8-9e8b-88882502a1fb_Text");
		public static string _9b9cc403_1964_4931_9626_ac7641ce9349_Answer => Get("Quests/9b9cc403-1964-4931-9626-ac7641ce9349_Answer");
		public static string _9bc3d848_cdaf_4130_9cfb_1e1cb3046e59_Text => Get("Quests/9bc3d848-cdaf-4130-9cfb-1e1cb3046e59_Text");
		public static string _9bf6735a_f8f3_4377_b56f_1ab36d9cb3c7_Text => Get("Quests/9bf6735a-f8f3-4377-b56f-1ab36d9cb3c7_Text");
		/// <summary>
		/// Another Description/Name pair, here for the id 9c9606a0…, built by the same naming rule
		/// as every other line.
		/// </summary>
		public static string _9c9606a0_e928_4c6c_9d43_887556d6ffc5_Description => Get("Quests/9c9606a0-e928-4c6c-9d43-887556d6ffc5_Description");
		/// <summary>
		/// The call is unqualified. It binds to a Get member of Quests if one exists, or otherwise
		/// to a static Get of the enclosing Strings, which a nested class can call without naming
		/// it.
		/// </summary>
		public static string _9c9606a0_e928_4c6c_9d43_887556d6ffc5_Name => Get("Quests/9c9606a0-e928-4c6c-9d43-887556d6ffc5_Name");
		public static string _9cc641b9_2f5e_41bc_9b78_967e75bdcdec_Text => Get("Quests/9cc641b9-2f5e-41bc-9b78-967e75bdcdec_Text");
		public static string _9ce2d9cc_5648_4f17_8b42_b930b7e60e72_Text => Get("Quests/9ce2d9cc-5648-4f17-8b42-b930b7e60e72_Text");
		/// <summary>
		/// Adding a new entry means writing both the identifier and the matching key. The key keeps
		/// the "Quests/" prefix and the id with its hyphens, and the identifier follows the
		/// conversion rule described above.
		/// </summary>
		public static string _9d633758_2d86_4776_bedc_fee71bd5b9d4_Answer => Get("Quests/9d633758-2d86-4776-bedc-fee71bd5b9d4_Answer");
		public static string _9d633758_2d86_4776_bedc_fee71bd5b9d4_Text => Get("Quests/9d633758-2d86-4776-bedc-fee71bd5b9d4_Text");
		public static string _9db4f9c2_69b6_4828_96f1_c9433a8ca63d_Answer => Get("Quests/9db4f9c2-69b6-4828-96f1-c9433a8ca63d_Answer");
		public static string _9db4f9c2_69b6_4828_96f1_c9433a8ca63d_Text => Get("Quests/9db4f9c2-69b6-4828-96f1-c9433a8ca63d_Text");
		public static string _9dbb8a1c_f50e_4881_ba52_ab5076c255e2_Answer => Get("Quests/9dbb8a1c-f50e-4881-ba52-ab5076c255e2_Answer");
		public static string _9e6152e8_9b70_4cc0_b33a_450900094c6a_Text => Get("Quests/9e6152e8-9b70-4cc0-b33a-450900094c6a_Text");
		public static string _9f1c1c12_d3ec_4b73_98d1_f22f6a5c3aa7_Answer => Get("Quests/9f1c1c12-d3ec-4b73-98d1-f22f6a5c3aa7_Answer");
		/// <summary>
		/// This is the last id in the sorted run that begins with a digit. From the next line on,
		/// ids start with a letter and lose the leading underscore.
		/// </summary>
		public static string _9f249687_7f83_4921_8286_30844a744e5f_Text => Get("Quests/9f249687-7f83-4921-8286-30844a744e5f_Text");
		/// <summary>
		/// "a052693b-…" starts with the letter a, which is a valid first character for an
		/// identifier. So no underscore is added, and the name is just the id with hyphens turned
		/// into underscores plus _Text. Compare _9f249687_… on the line above.
		/// </summary>
		public static string a052693b_8d92_420c_9038_3f8ab2b791fc_Text => Get("Quests/a052693b-8d92-420c-9038-3f8ab2b791fc_Text");
		public static string a0918916_316c_49dd_b14b_210425fd9c9b_Text => Get("Quests/a0918916-316c-49dd-b14b-210425fd9c9b_Text");
		public static string a098b6ac_431e_46aa_9e35_ba1e179efcab_Text => Get("Quests/a098b6ac-431e-46aa-9e35-ba1e179efcab_Text");
		/// <summary>
		/// With the leading underscore gone, ids starting with a sort after every digit-led name,
		/// and the lines still follow plain hexadecimal order of the id.
		/// </summary>
		public static string a1077c5d_9819_4de0_9565_dd0f424a1218_Answer => Get("Quests/a1077c5d-9819-4de0-9565-dd0f424a1218_Answer");
		public static string a1077c5d_9819_4de0_9565_dd0f424a1218_Text => Get("Quests/a1077c5d-9819-4de0-9565-dd0f424a1218_Text");
		public static string a1684b7a_057e_4af1_87f7_d88dcb1d992a_Answer => Get("Quests/a1684b7a-057e-4af1-87f7-d88dcb1d992a_Answer");
		public static string a223e846_0c77_4bf9_8abf_229f99f2ec26_Text => Get("Quests/a223e846-0c77-4bf9-8abf-229f99f2ec26_Text");
		public static string a2bb5baf_390f_4cfe_983d_57258af55c42_Answer => Get("Quests/a2bb5baf-390f-4cfe-983d-57258af55c42_Answer");
		public static string a301ccf2_7a84_4df6_a410_3e5ffe4c2e0f_Answer => Get("Quests/a301ccf2-7a84-4df6-a410-3e5ffe4c2e0f_Answer");
		public static string a38d6152_ef6c_4012_b729_10132f8ec8df_Answer => Get("Quests/a38d6152-ef6c-4012-b729-10132f8ec8df_Answer");
		public static string a38d6152_ef6c_4012_b729_10132f8ec8df_Text => Get("Quests/a38d6152-ef6c-4012-b729-10132f8ec8df_Text");
		/// <summary>
		/// The members are public and static, so callers read them as Strings.Quests.&lt;name&gt;
		/// without creating any object, and nothing here keeps state between reads.
		/// </summary>
		public static string a4721abe_e4f6_4215_bdc5_9d7ec530e472_Answer => Get("Quests/a4721abe-e4f6-4215-bdc5-9d7ec530e472_Answer");
		public static string a4721abe_e4f6_4215_bdc5_9d7ec530e472_Text => Get("Quests/a4721abe-e4f6-4215-bdc5-9d7ec530e472_Text");
		public static string a47f46d6_082c_4c0d_826e_b7a156466922_Answer => Get("Quests/a47f46d6-082c-4c0d-826e-b7a156466922_Answer");
		public static string a47f46d6_082c_4c0d_826e_b7a156466922_Text => Get("Quests/a47f46d6-082c-4c0d-826e-b7a156466922_Text");
		public static string a5852925_38e4_49fd_8de6_169011e0dcc6_Text => Get("Quests/a5852925-38e4-49fd-8de6-169011e0dcc6_Text");
		public static string a6097758_553f_40e2_a1f7_b5cd0dc59a24_Answer => Get("Quests/a6097758-553f-40e2-a1f7-b5cd0dc59a24_Answer");
		public static string a6097758_553f_40e2_a1f7_b5cd0dc59a24_Text => Get("Quests/a6097758-553f-40e2-a1f7-b5cd0dc59a24_Text");
		public static string a63a1d01_438a_4b46_88f7_75859de4e5be_Answer => Get("Quests/a63a1d01-438a-4b46-88f7-75859de4e5be_Answer");
		public static string a66f998e_9bc6_4a0c_a6fa_06974dbfee26_Text => Get("Quests/a66f998e-9bc6-4a0c-a6fa-06974dbfee26_Text");
		public static string a67e5a64_10c4_4ca3_a461_2d4314b68772_Text => Get("Quests/a67e5a64-10c4-4ca3-a461-2d4314b68772_Text");
		/// <summary>
		/// A Description/Name pair for a letter-led id. Only the missing leading underscore sets it
		/// apart from the digit-led pairs above.
		/// </summary>
		public static string a6894047_d17b_42ca_b180_cee85e6e6dec_Description => Get("Quests/a6894047-d17b-42ca-b180-cee85e6e6dec_Description");
		public static string a6894047_d17b_42ca_b180_cee85e6e6dec_Name => Get("Quests/a6894047-d17b-42ca-b180-cee85e6e6dec_Name");
		public static string a68a7a0b_670e_41db_844c_065c46c9d16f_Answer => Get("Quests/a68a7a0b-670e-41db-844c-065c46c9d16f_Answer");
		public static string a68a7a0b_670e_41db_844c_065c46c9d16f_Text => Get("Quests/a68a7a0b-670e-41db-844c-065c46c9d16f_Text");
		/// <summary>
		/// Each getter is a single call with one constant argument. Any handling of a missing key
		/// or an unset language is left entirely to Get, and this line adds no fallback of its own.
		/// </summary>
		public static string a78f61b9_88a0_4435_b5d0_d29f1f7bcb05_Description => Get("Quests/a78f61b9-88a0-4435-b5d0-d29f1f7bcb05_Description");
		public static string a78f61b9_88a0_4435_b5d0_d29f1f7bcb05_Name => Get("Quests/a78f61b9-88a0-4435-b5d0-d29f1f7bcb05_Name");
		public static string a85eb739_2916_4efa_9de1_cd51daa606a1_Answer => Get("Quests/a85eb739-2916-4efa-9de1-cd51daa606a1_Answer");
		public static string a87035b8_c94d_4a2b_bdbc_8084eafcff14_Text => Get("Quests/a87035b8-c94d-4a2b-bdbc-8084eafcff14_Text");
		public static string a9310a3b_9a74_4728_9a76_e84fdd0d39f0_Text => Get("Quests/a9310a3b-9a74-4728-9a76-e84fdd0d39f0_Text");
		public static string aa10cd64_aceb_43f4_bb5b_79be7131869e_Answer => Get("Quests/aa10cd64-aceb-43f4-bb5b-79be7131869e_Answer");
		public static string aa10cd64_aceb_43f4_bb5b_79be7131869e_Text => Get("Quests/aa10cd64-aceb-43f4-bb5b-79be7131869e_Text");
		public static string aa709eb3_2b61_4047_b4ad_838e33a5c028_Text => Get("Quests/aa709eb3-2b61-4047-b4ad-838e33a5c028_Text");
		public static string aa70d72b_5da5_40f1_b15c_2279740a0921_Text => Get("Quests/aa70d72b-5da5-40f1-b15c-2279740a0921_Text");
		/// <summary>
		/// Answers without a Text partner, like this one and the next, follow the same
		/// Answer-before-Text ordering rule whenever a partner does exist, as it does for aaf32f63…
		/// just below.
		/// </summary>
		public static string aaccac0a_8327_4fdc_bece_09ef2d5b686d_Answer => Get("Quests/aaccac0a-8327-4fdc-bece-09ef2d5b686d_Answer");
		public static string aaf32f63_0e51_4359_a18e_ce6b06d7c689_Answer => Get("Quests/aaf32f63-0e51-4359-a18e-ce6b06d7c689_Answer");
		public static string aaf32f63_0e51_4359_a18e_ce6b06d7c689_Text => Get("Quests/aaf32f63-0e51-4359-a18e-ce6b06d7c689_Text");
		public static string aafa4e73_353b_4962_9ed8_1db76159f6a1_Answer => Get("Quests/aafa4e73-353b-4962-9ed8-1db76159f6a1_Answer");
		public static string aafa4e73_353b_4962_9ed8_1db76159f6a1_Text => Get("Quests/aafa4e73-353b-4962-9ed8-1db76159f6a1_Text");
		public static string ab39ef22_38a0_485e_bcf4_46a7208b8567_Answer => Get("Quests/ab39ef22-38a0-485e-bcf4-46a7208b8567_Answer");
		public static string aca32ebd_4881_40fe_a447_c3ce075b2ab9_Answer => Get("Quests/aca32ebd-4881-40fe-a447-c3ce075b2ab9_Answer");
		public static string ae339a16_ce6d_454a_9943_c48c055fc791_Answer => Get("Quests/ae339a16-ce6d-454a-9943-c48c055fc791_Answer");
		public static string ae339a16_ce6d_454a_9943_c48c055fc791_Text => Get("Quests/ae339a16-ce6d-454a-9943-c48c055fc791_Text");
		public static string aeb7bbfb_7c87_45b7_b7d1_b0688549caa8_Text => Get("Quests/aeb7bbfb-7c87-45b7-b7d1-b0688549caa8_Text");
		public static string aeb88971_aa3f_4f85_bcf7_096aa4a8bb9a_Answer => Get("Quests/aeb88971-aa3f-4f85-bcf7-096aa4a8bb9a_Answer");
		/// <summary>
		/// The af554cde… pair again puts Description first. Keeping this per-id suffix order makes
		/// a missing half of a pair easy to spot when scanning the list.
		/// </summary>
		public static string af554cde_ef9c_43f7_a34d_d373edb9d321_Description => Get("Quests/af554cde-ef9c-43f7-a34d-d373edb9d321_Description");
		public static string af554cde_ef9c_43f7_a34d_d373edb9d321_Name => Get("Quests/af554cde-ef9c-43f7-a34d-d373edb9d321_Name");
		public static string afa44edb_d8ce_464e_8520_43770d121dfd_Answer => Get("Quests/afa44edb-d8ce-464e-8520-43770d121dfd_Answer");
		public static string afa44edb_d8ce_464e_8520_43770d121dfd_Text => Get("Quests/afa44edb-d8ce-464e-8520-43770d121dfd_Text");
		/// <summary>
		/// Ids from here on start with b, which still sorts after every a-led id under hexadecimal
		/// order.
		/// </summary>
		public static string b0010bc7_83ac_4d04_82d5_e42121deace5_Text => Get("Quests/b0010bc7-83ac-4d04-82d5-e42121deace5_Text");
		public static string b0662844_e976_4619_9960_562eb82211e7_Text => Get("Quests/b0662844-e976-4619-9960-562eb82211e7_Text");
		public static string b091fbaf_f3f6_416e_8455_6c0962504d94_Answer => Get("Quests/b091fbaf-f3f6-416e-8455-6c0962504d94_Answer");
		public static string b091fbaf_f3f6_416e_8455_6c0962504d94_Text => Get("Quests/b091fbaf-f3f6-416e-8455-6c0962504d94_Text");
		public static string b111f0d2_bffa_4b5a_8cd8_e4ffc4d8795e_Answer => Get("Quests/b111f0d2-bffa-4b5a-8cd8-e4ffc4d8795e_Answer");
		public static string b111f0d2_bffa_4b5a_8cd8_e4ffc4d8795e_Text => Get("Quests/b111f0d2-bffa-4b5a-8cd8-e4ffc4d8795e_Text");
		public static string b1219a9a_5ca7_4521_b844_c334f0bad24b_Text => Get("Quests/b1219a9a-5ca7-4521-b844-c334f0bad24b_Text");
		public static string b1dd36b4_68ab_49b9_b261_4dcecbf651e4_Text => Get("Quests/b1dd36b4-68ab-49b9-b261-4dcecbf651e4_Text");
		/// <summary>
		/// The same suffix can appear under many ids. Each id together with its suffix forms its
		/// own key, so two properties never share one lookup string.
		/// </summary>
		public static string b2010cab_39e2_4529_a3e0_49bfb3afdcd4_Answer => Get("Quests/b2010cab-39e2-4529-a3e0-49bfb3afdcd4_Answer");
		public static string b2318202_f520_4bad_8e4b_71ceeddbcfc8_Text => Get("Quests/b2318202-f520-4bad-8e4b-71ceeddbcfc8_Text");
		public static string b25e7c78_0ca7_4cab_ad8d_29958ab4433a_Answer => Get("Quests/b25e7c78-0ca7-4cab-ad8d-29958ab4433a_Answer");
		public static string b25e7c78_0ca7_4cab_ad8d_29958ab4433a_Text => Get("Quests/b25e7c78-0ca7-4cab-ad8d-29958ab4433a_Text");
		public static string b323c550_9bf8_4941_809d_2a90e080e4d8_Text => Get("Quests/b323c550-9bf8-4941-809d-2a90e080e4d8_Text");
		public static string b3a2bc54_e28c_4176_b653_75bbae3ae19d_Text => Get("Quests/b3a2bc54-e28c-4176-b653-75bbae3ae19d_Text");
		public static string b4327a7a_cafb_4433_aa5f_72f0adf7dc2e_Text => Get("Quests/b4327a7a-cafb-4433-aa5f-72f0adf7dc2e_Text");
		public static string b4720412_66ba_4401_a320_cbae87c5895f_Answer => Get("Quests/b4720412-66ba-4401-a320-cbae87c5895f_Answer");
		public static string b4720412_66ba_4401_a320_cbae87c5895f_Text => Get("Quests/b4720412-66ba-4401-a320-cbae87c5895f_Text");
		public static string b4b2b4f1_c40b_44a9_bdab_3cce4bcd5fdc_Answer => Get("Quests/b4b2b4f1-c40b-44a9-bdab-3cce4bcd5fdc_Answer");
		public static string b4ccfe00_cd35_4d50_b4bb_3f1f8fdf14e1_Answer => Get("Quests/b4ccfe00-cd35-4d50-b4bb-3f1f8fdf14e1_Answer");
		public static string b5802f1a_f143_450a_94a9_491b54490d24_Text => Get("Quests/b5802f1a-f143-450a-94a9-491b54490d24_Text");
		public static string b5c60232_6be0_4f24_8830_f6786684f4eb_Text => Get("Quests/b5c60232-6be0-4f24-8830-f6786684f4eb_Text");
		public static string b5d8d5e2_8820_4469_8744_de3f96ccc056_Text => Get("Quests/b5d8d5e2-8820-4469-8744-de3f96ccc056_Text");
		public static string b5df1d85_f017_44ef_8be1_0bcc797d327c_Answer => Get("Quests/b5df1d85-f017-44ef-8be1-0bcc797d327c_Answer");
		public static string b5f328e3_8866_4db2_83a1_72e9174a456b_Text => Get("Quests/b5f328e3-8866-4db2-83a1-72e9174a456b_Text");
		public static string b6a6ee23_c0fd_4447_9a45_958f9c0d86db_Text => Get("Quests/b6a6ee23-c0fd-4447-9a45-958f9c0d86db_Text");
		/// <summary>
		/// The b734382f… Description/Name pair is placed by its id among the b entries, not grouped
		/// with other name/description lines.
		/// </summary>
		public static string b734382f_a270_4a07_aa7b_f7c123041d50_Description => Get("Quests/b734382f-a270-4a07-aa7b-f7c123041d50_Description");
		public static string b734382f_a270_4a07_aa7b_f7c123041d50_Name => Get("Quests/b734382f-a270-4a07-aa7b-f7c123041d50_Name");
		public static string b7919846_4fec_4fe1_9473_5b9f7cc0a96d_Answer => Get("Quests/b7919846-4fec-4fe1-9473-5b9f7cc0a96d_Answer");
		public static string b7919846_4fec_4fe1_9473_5b9f7cc0a96d_Text => Get("Quests/b7919846-4fec-4fe1-9473-5b9f7cc0a96d_Text");
		public static string b7f8bf61_915c_4117_9c27_cb741036afb3_Text => Get("Quests/b7f8bf61-915c-4117-9c27-cb741036afb3_Text");
		public static string b7fd7524_edc9_4bf7_b31e_287bb9f88035_Answer => Get("Quests/b7fd7524-edc9-4bf7-b31e-287bb9f88035_Answer");
		public static string b7fd7524_edc9_4bf7_b31e_287bb9f88035_Text => Get("Quests/b7fd7524-edc9-4bf7-b31e-287bb9f88035_Text");
		public static string b91a887c_af99_4afb_b4bf_0b2f1cd33b93_Text => Get("Quests/b91a887c-af99-4afb-b4bf-0b2f1cd33b93_Text");
		public static string b95113ba_40d4_4246_a19a_38785958a6a4_Text => Get("Quests/b95113ba-40d4-4246-a19a-38785958a6a4_Text");
		/// <summary>
		/// Both keys for b9520b56… differ only in the text after the final underscore of the id.
		/// That suffix is what separates the Answer lookup from the Text lookup for the same quest
		/// entry.
		/// </summary>
		public static string b9520b56_a67a_4f56_a5ab_4da9c1225170_Answer => Get("Quests/b9520b56-a67a-4f56-a5ab-4da9c1225170_Answer");
		public static string b9520b56_a67a_4f56_a5ab_4da9c1225170_Text => Get("Quests/b9520b56-a67a-4f56-a5ab-4da9c1225170_Text");
		public static string b9641d43_a439_4455_b693_32610dee192e_Text => Get("Quests/b9641d43-a439-4455-b693-32610dee192e_Text");
		public static string b9b41fd7_0457_440c_8580_20c6fa19b664_Answer => Get("Quests/b9b41fd7-0457-440c-8580-20c6fa19b664_Answer");
		public static string b9b41fd7_0457_440c_8580_20c6fa19b664_Text => Get("Quests/b9b41fd7-0457-440c-8580-20c6fa19b664_Text");
		/// <summary>
		/// When a property name is changed here, every caller's reference must change with it. The
		/// key string, however, can stay the same, because lookups go by the key and not by the
		/// property name.
		/// </summary>
		public static string b9c1302f_7d82_4e96_9ffd_ad0f4d9fc5e4_Answer => Get("Quests/b9c1302f-7d82-4e96-9ffd-ad0f4d9fc5e4_Answer");
		public static string ba2fccad_45ca_4d55_9b4f_40ce5306acfd_Text => Get("Quests/ba2fccad-45ca-4d55-9b4f-40ce5306acfd_Text");
		public static string bad39f33_10bf_4ac2_9981_ec1a929f7187_Text => Get("Quests/bad39f33-10bf-4ac2-9981-ec1a929f7187_Text");
		public static string bb2132a5_4c32_4284_8525_7792e36b5836_Text => Get("Quests/bb2132a5-4c32-4284-8525-7792e36b5836_Text");
		/// <summary>
		/// This is the highest id in this part of Quests. A new id sorting after bc589d41… would go
		/// below this line to keep the hexadecimal order.
		/// </summary>
		public static string bc589d41_374e_4b7c_a62a_ffb8c5c7e3cb_Text => Get("Quests/bc589d41-374e-4b7c-a62a-ffb8c5c7e3cb_Text");
	}
}
