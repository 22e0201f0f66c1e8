// 后台页面共用的脚本：列表行操作、表单检查、日期、图片预览、模板文件树、地区联动、选择窗口
// 行操作把 Option、id 等字段 POST 给页面自己，页面的 Page_Load 处理后回应 "ok"（或空）

// 当前页面地址（不含 #）
function here() {
    return location.href.split('#')[0];
}

// 以 application/x-www-form-urlencoded POST data 到 url；成功时 done(回应文字)
function post(url, data, done) {
    var x = new XMLHttpRequest(), s = [];
    for (var k in data) s.push(encodeURIComponent(k) + '=' + encodeURIComponent(data[k]));
    x.open('POST', url, true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        if (x.status == 200) done(x.responseText);
        else alert('操作失败（HTTP ' + x.status + '）');
    };
    x.send(s.join('&'));
}

// 行操作：页面回应空或 "ok" 时 then()，否则显示回应
function act(data, then) {
    post(here(), data, function (t) {
        if (t == '' || /^ok/i.test(t)) then(t);
        else alert(t);
    });
}

// 重新打开当前页（GET）
function reload() {
    location.href = here();
}

// 删除一行：Option=del&id=；有 el 时去掉它所在的行，否则重新打开页面
function Del(id, el) {
    if (!confirm('确定要删除吗？')) return;
    act({ Option: 'del', id: id }, function () {
        while (el && el.tagName != 'TR') el = el.parentNode;
        if (el) el.parentNode.removeChild(el);
        else reload();
    });
}

// 状态图标 0.gif/1.gif：Option=option&id=cid&value=新值，换图并记下新值
function toggle(img, option, attr) {
    var v = img.getAttribute(attr) == '1' ? 0 : 1;
    act({ Option: option, id: img.getAttribute('cid'), value: v }, function () {
        img.src = img.src.replace(/\d+\.gif$/, v + '.gif');
        img.setAttribute(attr, v);
    });
}

function isUse(img) {
    toggle(img, 'isuse', 'isuse');
}

function isState(img) {
    toggle(img, 'isState', 'isstate');
}

function isIndex(img) {
    toggle(img, 'isindex', 'isuse');
}

// 状态由页面切换，图标无 cid：Option=isuse&id=，重新打开页面
function SetIsUser(id) {
    act({ Option: 'isuse', id: id }, reload);
}

// 会员锁定/解锁：Option=locked|Unlocked&id=
function locked(id) {
    act({ Option: 'locked', id: id }, reload);
}

function Unlocked(id) {
    act({ Option: 'Unlocked', id: id }, reload);
}

// 排序号：Option=sort&id=&SortID=&sort=（各页读其中一个）
function sortTo(id, v) {
    if (!/^\d+$/.test(v)) { alert('排序必须是数字'); return; }
    act({ Option: 'sort', id: id, SortID: v, sort: v }, function () { });
}

// 输入框 txtSort{id} 失去焦点
function SetSort(id) {
    sortTo(id, document.getElementById('txtSort' + id).value);
}

// 输入框 sort{id} 失去焦点，值有变化时保存
function Sort(id, old) {
    var v = document.getElementById('sort' + id).value;
    if (v != old) sortTo(id, v);
}

// 商品的状态/类型位：Option=...&id=&index=&value=2（切换），回应 ok=1 或 ok=0
function flag(option, id, index, el) {
    act({ Option: option, id: id, index: index, value: 2 }, function (t) {
        el.style.color = t == 'ok=1' ? 'red' : 'gray';
    });
}

function ChangeStates(id, index, el) {
    flag('ChangeStates', id, index, el);
}

function ChangeDesignation(id, index, el) {
    flag('ChangeDesignation', id, index, el);
}

// 全选/取消：表单里的复选框随 chkAll
function CheckAll(form) {
    var all = document.getElementById('chkAll').checked;
    for (var i = 0; i < form.elements.length; i++) {
        if (form.elements[i].type == 'checkbox') form.elements[i].checked = all;
    }
}

// 列表里就地修改：POST ?is_ajax=1 act=&val=&id=[&params=start,end]，回应 {message:0,content:'',error:0}
var listTable = {
    over: function (el) {
        el.style.backgroundColor = '#ffffcc';
    },
    out: function (el) {
        el.style.backgroundColor = '';
    },
    edit: function (el, action, id, start, end) {
        if (el.getElementsByTagName('input').length) return;
        var old = el.innerHTML, text = el.textContent, box = document.createElement('input');
        box.value = text;
        el.innerHTML = '';
        el.appendChild(box);
        box.focus();
        box.onkeydown = function (e) {
            if (e.keyCode == 13) { box.blur(); return false; }
        };
        box.onblur = function () {
            var v = box.value, data = { act: action, val: v, id: id };
            if (v == '' || v == text) { el.innerHTML = old; return; }
            if (start !== undefined) data.params = start + ',' + end;
            post(here() + (location.search ? '&' : '?') + 'is_ajax=1', data, function (t) {
                if (/error:\s*0/.test(t)) el.textContent = v;
                else { el.innerHTML = old; alert('修改失败'); }
            });
        };
    }
};

// 表单检查（form 的 onsubmit="return CheckForm()"）：
// 代码用 WebControl.Validate 标在框上的 validatetype（isnull、isint、isfloat、isnumber、isemail，
// 前缀 if 或 warning="选填" 表示可空，_最少_最多 为长度），不符时显示它的 error；
// 标记里的 data-req/data-num/data-int/data-date="名称" 检查代码另外解析的框（日期为 yyyy-m-d 或页面显示的 yyyy/m/d，可带时间；
// 有 data-num/int/date 时 validatetype 只用来查空）
function CheckForm() {
    var f = document.forms[0], els = f.elements;
    for (var i = 0; i < els.length; i++) {
        var el = els[i], msg = checkField(el);
        if (msg) {
            alert(msg);
            el.focus();
            return false;
        }
    }
    return true;
}

// 一个框的错误信息，没有错时返回空
function checkField(el) {
    var v = (el.value || '').replace(/^\s+|\s+$/g, ''), a = function (n) { return el.getAttribute(n); };
    if (a('data-req') && v == '') return a('data-req') + '不能为空';
    if (a('data-num') && v != '' && !/^-?\d+(\.\d+)?$/.test(v)) return a('data-num') + '必须是数字';
    if (a('data-int') && v != '' && !/^-?\d+$/.test(v)) return a('data-int') + '必须是整数';
    if (a('data-date') && v != '' && !/^\d{4}([-\/])\d{1,2}\1\d{1,2}( \d{1,2}:\d{1,2}(:\d{1,2})?)?$/.test(v)) return a('data-date') + '格式不正确';
    var type = a('validatetype');
    if (!type) return '';
    var p = type.replace(/^if/, '').split('_'), len = p[0] == 'isint' ? v.replace(/^-/, '').length : v.length;
    var ok = {
        isnull: v != '',
        isint: /^-?\d+$/.test(v),
        isfloat: /^-?\d+(\.\d+)?$/.test(v),
        isnumber: /^-?\d+(\.\d+)?$/.test(v),
        isemail: /^[^@\s]+@[^@\s]+\.[^@\s]+$/.test(v)
    }[p[0]];
    var optional = /^if/.test(type) || a('warning') == '选填';
    if (ok === undefined || (v == '' && optional)) return '';
    if (v != '' && (a('data-num') || a('data-int') || a('data-date'))) return '';
    if (ok && (!p[1] || (len >= +p[1] && len <= +p[2]))) return '';
    return ((a('error') || '') + '\n' + (a('tip') || '').replace(/<[^>]*>/g, '')).replace(/^\s+|\s+$/g, '');
}

// 日期框（WebControl.SetDate 的 onclick）：空时填入今天，可再改
function WdatePicker() {
    var el = document.activeElement, d = new Date();
    if (el && el.value == '') el.value = d.getFullYear() + '-' + (d.getMonth() + 1) + '-' + d.getDate();
}

// 鼠标移到列表的小图标上显示图片
function showPic(url, e, _, size) {
    var box = document.getElementById('showPic');
    if (!box) {
        box = document.createElement('img');
        box.id = 'showPic';
        box.style.position = 'absolute';
        document.body.appendChild(box);
    }
    box.src = url;
    box.style.maxWidth = (size ? size[0] : 300) + 'px';
    box.style.left = (e.pageX + 10) + 'px';
    box.style.top = (e.pageY + 10) + 'px';
    box.style.display = '';
}

function hiddenPic() {
    var box = document.getElementById('showPic');
    if (box) box.style.display = 'none';
}

// 模板文件树（FileHelper.listFiles 写的 d.add(编号,父编号,名称[,链接])，document.write(d)）
function dTree(name) {
    this.nodes = [];
}

dTree.prototype.add = function (id, pid, name, url) {
    this.nodes.push({ id: id, pid: pid, name: name, url: url });
};

dTree.prototype.toString = function (pid) {
    var s = '', esc = function (t) { return String(t).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/"/g, '&quot;'); };
    if (pid === undefined) pid = -1;
    for (var i = 0; i < this.nodes.length; i++) {
        var n = this.nodes[i];
        if (n.pid != pid) continue;
        s += '<li>' + (n.url ? '<a href="' + esc(n.url) + '">' + esc(n.name) + '</a>' : esc(n.name)) + this.toString(n.id) + '</li>';
    }
    return s ? '<ul>' + s + '</ul>' : '';
};

// 点模板路径框时显示文件树（id="fileLists"），选中的文件由 SetFile 填回
var fileTarget = null;

function GetFile(el) {
    fileTarget = el;
    document.getElementById('fileLists').style.visibility = 'visible';
}

function SetFile(path) {
    if (fileTarget) fileTarget.value = path;
    document.getElementById('fileLists').style.visibility = 'hidden';
}

// 地区下拉框：用 plugin/getcity.aspx?parentid= 的选项填 id 框，value 为要选中的值；
// 由上一级的 onchange（两个参数、上级不为 0）调用时，接着清空/刷新下一级
function GetCity(id, parent, value) {
    var s = document.getElementById(id), next = arguments.length < 3 && parent != '0';
    var fill = function (html) {
        s.innerHTML = '<option value="">请选择</option>' + html;
        if (value) s.value = value;
        if (next && s.onchange) s.onchange();
    };
    if (!parent) { fill(''); return; }
    var x = new XMLHttpRequest();
    x.open('GET', '/admin/plugin/getcity.aspx?parentid=' + encodeURIComponent(parent), true);
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.status == 200) fill(x.responseText);
    };
    x.send();
}

// 选择窗口（include/selproductinfo 等）：单击选中一行，双击把它填回打开者；
// 打开者用 window.open(地址 + '&field=隐藏框id&text=名称框id') 打开
var picked = null;

function SelectLable(el) {
    if (picked) picked.el.style.backgroundColor = '';
    el.style.backgroundColor = '#cce0ff';
    picked = { el: el };
}

function sFiles(id, name) {
    picked.id = id;
    picked.name = name;
}

function ReturnValue() {
    var q = {}, parts = location.search.substring(1).split('&');
    for (var i = 0; i < parts.length; i++) {
        var kv = parts[i].split('=');
        q[decodeURIComponent(kv[0])] = decodeURIComponent(kv[1] || '');
    }
    if (!picked || !window.opener) return;
    var doc = window.opener.document;
    if (q.field) doc.getElementById(q.field).value = picked.id;
    if (q.text) doc.getElementById(q.text).value = picked.name;
    window.close();
}

// 分页控件（QuameLor.Controls.PageCtrl）的跳页框：页码须为正整数
function IsNumber(v) {
    return /^\d+$/.test(v) && v > 0;
}

// 商品

// 打开选择窗口（include/ 下的 productclass、selarea、color_bord、selproductinfo 等），选中的一项由 ReturnValue 填回本页的 field（编号）和 text（名称）框
function Pick(url, field, text) {
    window.open(url + (url.indexOf('?') < 0 ? '?' : '&') + 'field=' + field + '&text=' + text, 'pick', 'width=600,height=500,scrollbars=yes,resizable=yes');
}

// 选择窗口里的列表框：把选中的一项填回打开者
function PickOption(s) {
    var o = s.options[s.selectedIndex];
    if (!o) return;
    SelectLable(o);
    sFiles(o.value, o.text.replace(/^\s+/, ''));
    ReturnValue();
}

// 商品分类下拉框：选项取自 filehandle/GetProduct_category_select.ashx（按级缩进），value 为要选中的分类
function ClassOptions(s, value) {
    var x = new XMLHttpRequest();
    x.open('GET', '/filehandle/GetProduct_category_select.ashx?value=' + encodeURIComponent(value || 0), true);
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.status == 200) s.innerHTML = x.responseText;
    };
    x.send();
}
