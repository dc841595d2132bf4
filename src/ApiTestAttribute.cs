using System;

/// <summary>
/// APIテスト属性
/// メソッドに対して属性を作る必要があるが、１箇所に書くだけで実現できるようにするのに必要。
/// NOTE: 属性はメソッドにつけるよ！
/// 使い方
/// 属性として、「カテゴリ名」と「表示文字列の直接名(記載順に表示される)」を配列で記載する。
/// [ApiTest("CategoryName", "LineName_1", "LineName_2", ...)]
/// </summary>
[AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
public class ApiTestAttribute : System.Attribute
{
	public string category;
    public string[] args;

    public ApiTestAttribute(string category, params string[] args)
    {
		this.category = category;
        this.args = args;
    }
}
