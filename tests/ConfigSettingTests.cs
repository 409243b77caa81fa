using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSetting;
using ConfigSetting.Comm;
using Xunit;

namespace Tests
{
    public class ConfigSettingTests : ConfigFolder
    {
        [Fact]
        public void AboutMe_ReadsShippedFile()
        {
            AboutMe objInfo = AboutMeOperate.GetAboutMeConfigInfo();
            Assert.Equal("1.0.0.1", objInfo.strProductVersion);
        }

        [Fact]
        public void LinkedNumber_NewTypeAppended_SameTypeOverwritten_ThenRemoved()
        {
            var objNumber = new AccountLinked { objType = LinkedType.MobileNum, strNumber = "13800000001" };
            Assert.True(AccountLinkedOperate.UpdataLinkedNumberConfig(new List<AccountLinked> { objNumber }));
            objNumber.strNumber = "13800000002";
            Assert.True(AccountLinkedOperate.UpdataLinkedNumberConfig(new List<AccountLinked> { objNumber }));

            AccountLinked objRead = Assert.Single(AccountLinkedOperate.GetLinkedNumberList());
            Assert.Equal(LinkedType.MobileNum, objRead.objType);
            Assert.Equal("13800000002", objRead.strNumber);

            AccountLinkedOperate.RemoveLinkedNumberConfig(objNumber);
            Assert.Empty(AccountLinkedOperate.GetLinkedNumberList());
        }

        [Fact]
        public void Accounts_RenameKnownType_UnknownTypeChangesNothing()
        {
            AccountOperate.UpdataAccountInfo(new List<Account>
            {
                new Account { StrType = "0", StrName = "AB12" },
                new Account { StrType = "7", StrName = "XX" }
            });

            List<Account> objList = AccountOperate.GetAccountInfoList();
            Assert.Equal(new[] { "0", "1" }, objList.Select(c => c.StrType));
            Assert.Equal(new[] { "AB12", "" }, objList.Select(c => c.StrName));
        }

        [Fact]
        public void AutoScreen_SaveThenRead()
        {
            AutoScreenSetting objSetting = AutoScreenSettingOperate.GetAutoScreenSettingConfig();
            Assert.True(objSetting.ObjCapture.BlnEnable);
            objSetting.ObjCapture.BlnEnable = false;
            objSetting.ObjVedio.IAutoTime = 15;
            objSetting.ObjAutoSetting.BlnIsEnable = true;
            objSetting.ObjClearSetting.IImageParam = 99;
            AutoScreenSettingOperate.UpdataAutoScreenSettingConfig(objSetting);

            AutoScreenSetting objRead = AutoScreenSettingOperate.GetAutoScreenSettingConfig();
            Assert.False(objRead.ObjCapture.BlnEnable);
            Assert.Equal(15, objRead.ObjVedio.IAutoTime);
            Assert.True(objRead.ObjAutoSetting.BlnIsEnable);
            Assert.Equal(99, objRead.ObjClearSetting.IImageParam);
        }

        [Fact]
        public void AutoScreen_AbsentFileGivesDefaults()
        {
            File.Delete(Path.Combine(strRoot, "Config", "AutoScreenSetting.xml"));
            AutoScreenSetting objRead = AutoScreenSettingOperate.GetAutoScreenSettingConfig();
            Assert.Equal(1, objRead.ObjClearSetting.IClearType);
            Assert.False(objRead.ObjCapture.BlnEnable);
        }

        [Fact]
        public void CityCode_SelectByCodeAndByName_NoSelectionGivesNull()
        {
            Assert.Equal("广州", CityCodeOperate.GetEnableCityCode().strCityName);

            Assert.True(CityCodeOperate.UpdataEnableCityCode(new CityCode { strCityCode = "101010300" }));
            Assert.Equal("北京", CityCodeOperate.GetEnableCityCode().strCityName);

            // substring rule: city together with its province or area anywhere in the text
            Assert.True(CityCodeOperate.UpdataEnableCityCode("中国 四川省 成都市"));
            Assert.Equal("101270113", CityCodeOperate.GetEnableCityCode().strCityCode);
            Assert.False(CityCodeOperate.UpdataEnableCityCode("成都"));
            Assert.Null(CityCodeOperate.GetEnableCityCode());
        }

        [Fact]
        public void LockRecords_UpdateMarksOnlyThatRecord()
        {
            UserLockWindows objLock = UserLockWindowOperate.GetUserLockWindowObject();
            Assert.False(objLock.ObjShutDown.BlnIsAction);
            DateTime objTime = new DateTime(2026, 12, 14, 9, 30, 0);
            objLock.ObjLockWindow.ObjDateTime = objTime;
            UserLockWindowOperate.UpdataUserLockWindowObject(objLock, false);

            UserLockWindows objRead = UserLockWindowOperate.GetUserLockWindowObject();
            Assert.True(objRead.ObjLockWindow.BlnIsAction);
            Assert.Equal(objTime, objRead.ObjLockWindow.ObjDateTime);
            Assert.False(objRead.ObjShutDown.BlnIsAction);
        }

        [Fact]
        public void ServerAddress_ComesFromServerLockFile()
        {
            ServerHostPort objServer = UserLockWindowOperate.GetServerHostPortObject();
            Assert.Equal("127.0.0.1", objServer.StrHost);
            Assert.Equal(9900, objServer.IPort);
        }

        [Fact]
        public void SysSetting_ReadsVersionAndCpuCode()
        {
            SysSetting objSetting = SysSettingOperate.GetSysSettingConfig();
            Assert.Equal("1.0.0.1", objSetting.ObjBaseInfo.StrVersion);
            Assert.False(string.IsNullOrEmpty(objSetting.ObjSystemInfo.StrCPUCode));
        }

        [Fact]
        public void KeepEye_SaveThenRead()
        {
            KeepEyeMinute objEye = KeepEyeSettingOperate.GetKeepEyeMinuteConfig();
            Assert.False(objEye.BlnEnable);
            KeepEyeSettingOperate.UpdataKeepEyeMinuteConfig(new KeepEyeMinute { BlnEnable = true, IUseTime = 30, IRestTime = 8 });

            KeepEyeMinute objRead = KeepEyeSettingOperate.GetKeepEyeMinuteConfig();
            Assert.True(objRead.BlnEnable);
            Assert.Equal(30, objRead.IUseTime);
            Assert.Equal(8, objRead.IRestTime);
        }

        [Fact]
        public void UserTime_SaveThenRead()
        {
            Dictionary<int, UserTimeObject> objPlan = UserTimeOperate.GetUserTimeConfigInfo();
            Assert.Equal(new[] { -1, 0, 1, 2, 3, 4, 5, 6 }, objPlan.Keys.OrderBy(c => c));
            UserTimeOperate.UpdataUserTimeConfig(new Dictionary<int, UserTimeObject>
            {
                { 3, new UserTimeObject { Index = 3, BlnEnable = true, IStartTime = 20, IEndTime = 1152 } }
            });

            Dictionary<int, UserTimeObject> objRead = UserTimeOperate.GetUserTimeConfigInfo();
            Assert.True(objRead[3].BlnEnable);
            Assert.Equal(1152, objRead[3].IEndTime);
            Assert.False(objRead[4].BlnEnable);
        }

        [Fact]
        public void GameLimit_InsertUpdatesSamePath_DeleteRemoves()
        {
            var objGame = new ListObject { Name = "a.exe", FilePath = @"C:\games\a.exe", IsEnabledItem = false };
            GameLimitOperate.InsertGameLimitItem(objGame);
            objGame.IsEnabledItem = true;
            GameLimitOperate.InsertGameLimitItem(objGame);
            GameLimitOperate.InsertGameLimitItem(new ListObject { Name = "b.exe", FilePath = @"C:\games\b.exe", IsEnabledItem = true });

            List<ListObject> objList = GameLimitOperate.GetGameLimitList();
            Assert.Equal(2, objList.Count);
            Assert.True(objList[0].IsEnabledItem);

            GameLimitOperate.DelGameLimitItem(objGame);
            Assert.Equal("b.exe", Assert.Single(GameLimitOperate.GetGameLimitList()).Name);
        }
    }
}
