/*
 * Builds a reflection-driven test screen that calls static methods of Alice.Test.Api.ApiTester
 * marked with ApiTestAttribute. Start makes one button per distinct category. Picking a category
 * lists that category's method names. Picking a method stores its name in selectedMethodName and
 * adds one argument row per parameter. OnExecute reads the rows back in child order, converts each
 * value to its parameter's type and invokes the method, so calls must go category, then method,
 * then execute.
 */
using Alice.EventHandler.Test;
using Alice.View.Test;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alice.Controller.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Test
{
    /// <summary>
    /// アリス内でApiTesterを管理するController
    /// </summary>
    public class ApiTesterController : BaseController, IApiTesterEventHandler
    {
        /// <summary>
        /// Each prefab must carry the component the code fetches from it (CategorySelectButton,
        /// MethodSelectButton, MethodArgParts), and every child of the two button lists must have a
        /// Button, because the select handlers call GetComponent&lt;Button&gt;() on each child.
        /// </summary>
        [SerializeField] private GameObject selectCategoryButtonPrefab;
        [SerializeField] private GameObject selectMethodButtonPrefab;
        [SerializeField] private GameObject methodArgPartsPrefab;
        [SerializeField] private GameObject categoryScrollViewContent;
        [SerializeField] private GameObject methodScrollViewContent;
        [SerializeField] private GameObject methodArgScrollViewContent;

        /// <summary>
        /// Holds the method whose argument rows are shown. OnSelectMethod sets it, a category
        /// change clears it, and OnExecute looks the method up again by this name.
        /// </summary>
        private string selectedMethodName;

        private void Start()
        {
            //ApiTesterクラスからテスト対象のカテゴリを取得
            typeof(Alice.Test.Api.ApiTester).GetMethods()
                .Select(method => method.GetCustomAttributes(typeof(ApiTestAttribute), true))
                .Where(attributes => attributes.Length > 0)
                .Select(attributes =>
                {
                    // Only the first matching attribute is read; inherit is true, so attributes
                    // declared on a base method are also found.
                    var attribute = attributes[0] as ApiTestAttribute;
                    return attribute.category;
                })
                .Distinct()
                .ToList()
                .ForEach(categoryName =>
                {
                    //カテゴリ決定ボタンを生成
                    var obj = Instantiate(selectCategoryButtonPrefab);
                    // Passing false keeps the prefab's local position, rotation and scale instead
                    // of converting its world position, so the content object's layout places the
                    // new button.
                    obj.transform.SetParent(categoryScrollViewContent.transform, false);
                    obj.GetComponent<CategorySelectButton>().SetText(categoryName);
                });
            categoryScrollViewContent.SetActive(true);
        }

        /// <summary>
        /// テストするApiのカテゴリを決定時の処理
        /// </summary>
        /// <param name="categoryName">カテゴリ名</param>
        public void OnSelectCategory(string categoryName, Button button)
        {
            // Clicking one category re-enables every category button and then disables only the
            // clicked one, so the current choice shows as pressed.
            Debug.Log("OnSelectCategory:" + categoryName);

            foreach (Transform child in categoryScrollViewContent.transform)
            {
                child.GetComponent<Button>().interactable = true;
            }
            button.interactable = false;

            // Method buttons, the stored method name and the argument rows belong to the previous
            // category, so all three are reset before the new list is built.
            foreach (Transform child in methodScrollViewContent.transform)
            {
                Destroy(child.gameObject);
            }

            selectedMethodName = string.Empty;

            foreach (Transform child in methodArgScrollViewContent.transform)
            {
                Destroy(child.gameObject);
            }

            // Only public methods are returned by GetMethods(), and only those whose first
            // ApiTestAttribute has exactly this category become buttons.
            typeof(Alice.Test.Api.ApiTester).GetMethods()
                .Where(method =>
                {
                    var attributes = method.GetCustomAttributes(typeof(ApiTestAttribute), true);
                    if (attributes.Length == 0)
                    {
                        return false;
                    }

                    var attribute = attributes[0] as ApiTestAttribute;
                    return attribute.category == categoryName;
                })
                .Select(method => method.Name)
                .ToList()
                .ForEach(methodName =>
                {
                    //Method決定ボタンを生成
                    var obj = Instantiate(selectMethodButtonPrefab);
                    obj.transform.SetParent(methodScrollViewContent.transform, false);
                    obj.GetComponent<MethodSelectButton>().SetText(methodName);
                });
        }

        /// <summary>
        /// Methodを決定時の処理
        /// </summary>
        /// <param name="methodName">Api名/Method名</param>
        public void OnSelectMethod(string methodName, Button button)
        {
            Debug.Log("OnSelectMethod:" + methodName);

            foreach (Transform child in methodScrollViewContent.transform)
            {
                child.GetComponent<Button>().interactable = true;
            }
            button.interactable = false;

            selectedMethodName = methodName;

            foreach (Transform child in methodArgScrollViewContent.transform)
            {
                Destroy(child.gameObject);
            }

            // Rows are created in the parameter declaration order. OnExecute pairs the i-th child
            // row with the i-th parameter, so this order must not change.
            typeof(Alice.Test.Api.ApiTester).GetMethod(selectedMethodName).GetParameters().ToList()
                .ForEach(param =>
                {
                    //Method引数を編集するParts
                    var obj = Instantiate(methodArgPartsPrefab);
                    obj.transform.SetParent(methodArgScrollViewContent.transform, false);
                    obj.GetComponent<MethodArgParts>().SetKeyName(param.Name);
                    // For a parameter without a default, DefaultValue is DBNull.Value, whose
                    // string is empty, so the row starts blank.
                    obj.GetComponent<MethodArgParts>().SetDefaultValue(param.DefaultValue.ToString());
                });
        }

        /// <summary>
        /// テスト実行ボタンを押した時の処理
        /// </summary>
        public void OnExecute()
        {
            //args作成
            List<Type> parameterTypeList = typeof(Alice.Test.Api.ApiTester).GetMethod(selectedMethodName)
                .GetParameters().ToList().Select(param => param.ParameterType).ToList();

            // counter walks the rows alongside parameterTypeList. For example, for (int a, float
            // b, string c) with rows "3", "1.5" and "x", argsList becomes {3, 1.5f, "x"}.
            // int.Parse and float.Parse throw on text that is not a number, and then Invoke is not
            // reached.
            List<object> argsList = new List<object>();
            int counter = 0;
            foreach (Transform child in methodArgScrollViewContent.transform)
            {
                var value = child.GetComponent<MethodArgParts>().GetValue();

                if (parameterTypeList[counter] == typeof(int))
                {
                    argsList.Add(int.Parse(value));
                }
                else if (parameterTypeList[counter] == typeof(float))
                {
                    argsList.Add(float.Parse(value));
                }
                else if (parameterTypeList[counter] == typeof(string))
                {
                    argsList.Add(value);
                }
                ++counter;
            }

            //実行
            typeof(Alice.Test.Api.ApiTester).GetMethod(selectedMethodName).Invoke(null, argsList.ToArray());
        }
    }
}
