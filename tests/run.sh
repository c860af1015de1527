#!/bin/bash
cd "$(dirname "$0")/.."
cp tests/lang.aspx src/
bash run.sh > /dev/null || exit 1
trap 'kill $(cat nginx.pid fastcgi.pid); rm -f jar src/lang.aspx' EXIT
mysql --default-character-set=utf8 pos -e "
DELETE FROM detail_redeem_coupon WHERE RedeemID IN (9001,9002);
DELETE FROM detail_redeem_product WHERE RedeemID IN (9001,9002);
INSERT INTO detail_redeem_coupon VALUES (9001,'C1','Coupon A','2027-01-31'),(9001,'C2','Coupon B','2027-02-28');
INSERT INTO detail_redeem_product VALUES (9002,'P1','Drinks','Coffee','Latte');"
url=http://127.0.0.1:8080/detailpromotionbymember.aspx
for i in $(seq 60); do curl -sf -o /dev/null $url && break; sleep 2; done
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
has() { grep -qF -- "$1" <<<"$page"; }
page=$(curl -s -c jar "$url?RedeemID=9001")
check "page answers with resultHTML" 'has "<div id=\"resultHTML\">"'
check "coupons in English, two rows, dates" 'has "Expire Date</th></tr><tr><td>C1</td><td>Coupon A</td><td>2027-01-31</td></tr><tr><td>C2</td><td>Coupon B</td><td>2027-02-28</td></tr></table>"'
page=$(curl -s -b jar "$url?RedeemID=9001")
check "next request keeps English" 'has "<th>Expire Date</th>"'
curl -s -b jar -o /dev/null http://127.0.0.1:8080/lang.aspx
page=$(curl -s -b jar "$url?RedeemID=9001")
check "session LangID 2: Thai headers, no-data row" 'has "<th>วันที่หมดอายุ</th>" && has "<td colspan=\"4\">ไม่มีข้อมูล</td>"'
page=$(curl -s "$url?RedeemID=9002")
check "products with group and dept" 'has "<tr><td>P1</td><td>Drinks</td><td>Coffee</td><td>Latte</td></tr>"'
page=$(curl -s "$url")
check "no RedeemID: No data. in both tables" '[ $(grep -oF "No data." <<<"$page" | wc -l) = 2 ]'
service mariadb stop > /dev/null
check "no database: error status" '[ $(curl -s -o /dev/null -w "%{http_code}" "$url?RedeemID=1") = 500 ]'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
